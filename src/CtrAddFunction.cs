/*
 * Lets other code hide or show this GameObject by switching its active state.
 */
using UnityEngine;

public class CtrAddFunction : MonoBehaviour {

	public void Hide(){
		gameObject.SetActive(false);
	}

	public void Show(){
		gameObject.SetActive(true);
	}

}
