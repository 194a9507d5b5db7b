using UnityEngine;
using System.Collections;

public class AutoSave : MonoBehaviour
{

    // 주의!! 오브젝트가 넘어갈 시 개별적 호출, 자주 사용시 느려질 수 있음.

	void OnEnable()
	{
		// Unity stops this loop when the object is disabled, so the first save comes 10 s after
		// each enable.
		StartCoroutine("CheckIfAliveForSave");
	}

	IEnumerator CheckIfAliveForSave()
	{
		while(true)
		{
			yield return new WaitForSeconds(10f); // 10초
			GameVar.Save ();

			TnkAd.Plugin.Instance.setUserName(SystemInfo.deviceUniqueIdentifier);
			TnkAd.Plugin.Instance.queryPoint("tnkhandler");
		}
	}
}
