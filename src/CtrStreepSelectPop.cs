/*
 * Unity component that displays a caller-supplied string in its assigned UI Text.
 */
using UnityEngine;
using UnityEngine.UI;

public class CtrStreepSelectPop : MonoBehaviour {
    public Text text;

	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Replaces the label's contents; text must be assigned first.
	/// </summary>
	public void SetText(string s) {
        text.text = s;
    }
}
