using UnityEngine;

public class CtrlCamZoomMove : MonoBehaviour {

	public tk2dCamera aTk2dZoomCam;

	private GameManager aGameManager;
	private float currentvalue=1F;
	private float valueMin=0.8F;
	private float valueMax=1;
	private float accelerateTime = 1; // move speed

	public bool boolmax=true;
	void Start () {
		aGameManager = GameObject.FindGameObjectWithTag("gamemanager").GetComponent<GameManager>();
	}

	// Update is called once per frame
	void Update () {
		if(boolmax){
			if (currentvalue >= valueMax){
				return;
			}

			// Zoom moves linearly from where it is, across the whole range in accelerateTime
			// seconds. For example, 0.5 s into a zoom-in from 0.8 to 1 gives 0.9.
			currentvalue = Mathf.MoveTowards( currentvalue, valueMax, ( valueMax - valueMin ) * Time.deltaTime / accelerateTime );
			aTk2dZoomCam.ZoomFactor=currentvalue;
		}else{
			if (currentvalue <= valueMin){
				return;
			}
			
			currentvalue = Mathf.MoveTowards( currentvalue, valueMin, ( valueMax - valueMin ) * Time.deltaTime / accelerateTime );
			aTk2dZoomCam.ZoomFactor=currentvalue;
		}
	}


	/// <summary>
	/// The new bounds stay in effect for every later transition.
	/// </summary>
	void OnGonGetSpicyFruitEvent(){
		valueMin=0.7F;
		boolmax=false;
	}
	void OnGonStopFiringEvent(){
		boolmax=true;
	}
	void OnShowZoomInEvent(){
		valueMax=1.4F;
		boolmax=true;
	}
}
