/*
 * Shows the Back object while this popup is enabled and hides it when disabled, and SetText
 * replaces the popup's message.
 */
using UnityEngine;
using UnityEngine.UI;

public class CtrVoicePop : MonoBehaviour {
	public GameObject Back;
	public Text txt;
	
	void OnEnable(){
		Back.SetActive(true);
	}
	
	void OnDisable(){
		Back.SetActive(false);
	}
	
	public void SetText(string s){
		txt.text = s;
	}
}
