/*
 * Deactivates this object four seconds after each enable, using a coroutine started by name.
 */
using UnityEngine;
using System.Collections;

public class CtrTalkBox : MonoBehaviour {

	IEnumerator time(){
		yield return new WaitForSeconds(4);
		gameObject.SetActive(false);
	}

	void OnEnable(){
		StartCoroutine("time");
	}

}
