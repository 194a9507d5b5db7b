using UnityEngine;
using System.Collections;

public class SaveRoutine : MonoBehaviour {

	// 호출하는 곳에서 StopCoroutine 을 함께 호출하지 않으면 Duplicate 하게 호출된다.

	public void SaveCall () { // 제어용 함수
		// GameVar.Save runs in this same frame. The coroutines only finish one frame later.
		StartCoroutine( aSaveRoutine() );
	}
	
	IEnumerator aSaveRoutine () { // 함수
		yield return StartCoroutine( Save() );
	}
	
	IEnumerator Save () {
		GameVar.Save();
		yield return null;
	}
}
