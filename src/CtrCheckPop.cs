/*
 * Shows a string passed to SetText in the assigned UI Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CtrCheckPop : MonoBehaviour {

	public Text txt;

	public void SetText(string s){
		txt.text = s;
	}

}
