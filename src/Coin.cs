/*
 * Removes its object 1.5 seconds after the object starts.
 */
using UnityEngine;

public class Coin : MonoBehaviour {

	void Start () {
		Destroy( gameObject , 1.5f );
	}

}
