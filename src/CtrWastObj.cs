/*
 * Three tab buttons each show one of three scroll panels and hide the other two, then recolor the
 * buttons so the one for the visible panel is highlighted. OnEnable reapplies the colors for
 * whichever panel was left active.
 */
using UnityEngine;
using UnityEngine.UI;

public class CtrWastObj : MonoBehaviour {
	public GameObject GroundScroll;
	public GameObject JewarlyScroll;
	public GameObject MeScroll;


	public Image button01_sprite;
	public Image button02_sprite;
	public Image button03_sprite;

	Color none_clicked_color = new Color(255f,255f,255f,255f);
	Color clicked_color = new Color(0f,258f,128f,255f);

	void OnEnable () {
		SetButtonColor();
	}

	public void btn01(){
		SoundManager.GetInstance.PlaySound("button", false);
		GroundScroll.SetActive(true);
		JewarlyScroll.SetActive(false);
		MeScroll.SetActive(false);
		SetButtonColor();
	}


	public void btn02(){
		SoundManager.GetInstance.PlaySound("button", false);
		GroundScroll.SetActive(false);
		JewarlyScroll.SetActive(true);
		MeScroll.SetActive(false);
		SetButtonColor();
	}

	public void btn03(){
		SoundManager.GetInstance.PlaySound("button", false);
		GroundScroll.SetActive(false);
		JewarlyScroll.SetActive(false);
		MeScroll.SetActive(true);
		SetButtonColor();
	}

	/// <summary>
	/// Checks the panels in the order Ground, Jewarly, then falls through. If several are active
	/// the first match wins, and if none is active the third button is highlighted.
	/// </summary>
	private void SetButtonColor(){
		if(GroundScroll.activeSelf){
			button01_sprite.color = clicked_color;
			button02_sprite.color = none_clicked_color;
			button03_sprite.color = none_clicked_color;
		}else if(JewarlyScroll.activeSelf){
			button01_sprite.color = none_clicked_color;
			button02_sprite.color = clicked_color;
			button03_sprite.color = none_clicked_color;
		}else {
			button01_sprite.color = none_clicked_color;
			button02_sprite.color = none_clicked_color;
			button03_sprite.color = clicked_color;
		}
	}


}
