/*
 * Shows the booster item counts every frame and handles taps on four income sources that are still
 * locked. Each tap opens a shared popup and sends it a sort key that names that source's level.
 * SetPVC, run on enable, shows each source's object only while its TONGRO flag is false, and the
 * tap handlers do nothing once that flag is true.
 */
using UnityEngine;

public class EarningManager : MonoBehaviour {
	public GameObject MomentMessagePopObj;
	public GameObject GrimPop;
	public TextMesh booster;
	public TextMesh gold_booster;
	public GameObject PVC02;
	public GameObject PVC03;
	public GameObject PVC04;
	public GameObject PVC05;

	Color trans_color = new Color(1f, 1f, 1f, 0.3f);
	Color orizin_color = new Color(1f, 1f, 1f, 1f);

	void OnEnable () {
		SetPVC();
	}
	
	void LateUpdate () {
		booster.text = "X"+GameVar.ITEM;
		gold_booster.text = "X"+GameVar.GOLD_ITEM;
	}
	
	public void pvc02(){
		if(!GameVar.TONGRO_02){
			SoundManager.GetInstance.PlaySound("button", false);
			// Activated before SendMessage because Unity does not deliver messages to inactive
			// objects.
			GrimPop.SetActive(true);			
			GrimPop.SendMessage("SetSort", "pvc02_level");
		}
	}
	
	public void pvc03(){
		if(!GameVar.TONGRO_03){
			SoundManager.GetInstance.PlaySound("button", false);
			GrimPop.SetActive(true);
			GrimPop.SendMessage("SetSort", "pvc03_level");
		}
	}
	
	public void pvc04(){
		// The suit check runs first, so without JUNGJANG the alert appears even if source 04 is
		// already unlocked.
		if(!GameVar.JUNGJANG){
			Alert("정장을 구입해야 회사에 입사할수 있습니다. 정장을 구입하세요!");
			return;
		}
		if(!GameVar.TONGRO_04){
			SoundManager.GetInstance.PlaySound("button", false);
			GrimPop.SetActive(true);
			GrimPop.SendMessage("SetSort", "pvc04_level");
		}
	}
	
	public void pvc05(){
		if(!GameVar.TONGRO_05){
			SoundManager.GetInstance.PlaySound("button", false);
			GrimPop.SetActive(true);
			GrimPop.SendMessage("SetSort", "pvc05_level");
		}
	}
	
	public void SetPVC(){
		PVC02.SetActive(!GameVar.TONGRO_02);
		PVC03.SetActive(!GameVar.TONGRO_03);
		PVC04.SetActive(!GameVar.TONGRO_04);
		PVC05.SetActive(!GameVar.TONGRO_05);
	}

	void Alert(string s){
		if(!MomentMessagePopObj.activeSelf){
			SoundManager.GetInstance.PlaySound("not_money", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", s);
		}
	}
}
