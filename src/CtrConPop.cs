/*
 * Popup that shows the Back object while it is enabled and hides it when disabled. SetSort fills
 * the texts and image for a key; only "girl_ask01" is handled, and other keys keep earlier
 * contents. yes plays a sound and closes it.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CtrConPop : MonoBehaviour {

	public GameObject Back;
	
	public Text expl_txt;
	public Text price_txt;
	public Text yes_btn_txt;

	public Image img;

	private string sort;

	public List<Sprite> ItemSprite = new List<Sprite>();

	private void OnEnable()
	{
		Back.SetActive(true);
	}

	private void OnDisable()
	{
		if(Back != null){
			Back.SetActive(false);
		}
	}

	public void SetSort(string s){
		sort = s;

		if(sort.Equals("girl_ask01")){

			expl_txt.text = "오빠~ 나 아량인데~ 다음미션 수행하기 전에 2층집오빠 티브이좀 나줘~ 너무 불쌍하게 사는것같아~~ 좀 도와주자~";
			price_txt.text = "응?  왜 2층사는 사람까지 걱정하는거지? 흠...";
			yes_btn_txt.text = "일단 알았어.";
			img.sprite = GetSprite("mission_girl");
		}
	}

	public void yes(){
		SoundManager.GetInstance.PlaySound("button", false);
		gameObject.SetActive(false);
	}

	public Sprite GetSprite(string s){
		// Returns the first sprite with exactly this name, or null when none matches.
		return ItemSprite.Find(d => d.name == s);
	}

}
