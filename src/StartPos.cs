/*
 * Moves the object horizontally by half of how far the screen, scaled to a height of 640, exceeds
 * 960 wide: 1136x640 gives 88 units left, or right when aLeft is false.
 */
using UnityEngine;

public class StartPos : MonoBehaviour {
	public bool aLeft=true;

	Transform aTr;
	Vector3 aPos;

	// Use this for initialization
	void Start () {
		float height = Screen.height;
		float width = Screen.width;
		float acalScreenWd = 640*(width/height);
		Debug.Log("acalScreenWd : " +acalScreenWd);
		acalScreenWd-=960;
		Debug.Log("acalScreenWd : " +acalScreenWd);
		aTr=gameObject.transform;
		aPos = aTr.localPosition;
		if(aLeft){
			aPos.x -=acalScreenWd/2;
			aTr.localPosition = aPos;
		}else{
			aPos.x +=acalScreenWd/2;
			aTr.localPosition = aPos;
		}

	}
}
