/*
 * On enable, the object named floor_obj stays active only when FLOOR > 0; any other object needs
 * FLOOR > 1.
 */
using UnityEngine;

public class CtrFloorBtn : MonoBehaviour {

	void OnEnable(){
		if(gameObject.name.Equals("floor_obj"))
		{
			gameObject.SetActive(GameVar.FLOOR > 0 );
		} else {
			gameObject.SetActive(GameVar.FLOOR > 1 );
		}
	}
}
