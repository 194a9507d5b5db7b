/*
 * Upgrade panel for six income sources. RefreshInfo reads levels and unlock flags from GameVar,
 * works out each next-level price into the upgrade_price fields, and writes names, per-touch
 * amounts and prices into the text fields. Each upgrade button spends GameVar.Money at the price
 * cached by the last RefreshInfo, raises a level and refreshes. Sources 02 to 05 sit behind lock
 * objects whose visibility RefreshInfo sets from the TONGRO flags, and the buy methods read that
 * visibility, so RefreshInfo (run from OnEnable) must come before any purchase.
 */
using UnityEngine;
using UnityEngine.UI;

public class CtrUpgradeScroll : MonoBehaviour {
	public GameObject MomentMessagePopObj;

	public Text pvc00_name_txt;
	public Text pvc01_name_txt;
	public Text pvc02_name_txt;
	public Text pvc03_name_txt;
	public Text pvc04_name_txt;
	public Text pvc05_name_txt;

	public Text pvc00_capa_txt;
	public Text pvc01_capa_txt;
	public Text pvc02_capa_txt;
	public Text pvc03_capa_txt;
	public Text pvc04_capa_txt;
	public Text pvc05_capa_txt;

	public Text pvc00_upgrade_txt;
	public Text pvc01_upgrade_txt;
	public Text pvc02_upgrade_txt;
	public Text pvc03_upgrade_txt;
	public Text pvc04_upgrade_txt;
	public Text pvc05_upgrade_txt;

	public GameObject lock02;
	public GameObject lock03;
	public GameObject lock04;
	public GameObject lock05;

	/// <summary>
	/// Next-level prices as of the last RefreshInfo. Purchases read these fields, so a level or
	/// flag changed elsewhere while the panel is open is not repriced until the next refresh.
	/// </summary>
	long upgrade_price00;
	long upgrade_price01;
	long upgrade_price02;
	long upgrade_price03;
	long upgrade_price04;
	long upgrade_price05;

	/// <summary>
	/// Each source has three price-per-level multipliers, one per tier: the plain one below the
	/// lower level break, the single-underscore one in the middle band, and the double-underscore
	/// one above. RefreshInfo multiplies the current level by the tier's value.
	/// </summary>
	long danwii00 = 50000;
	long danwii00_ = 1000000;
	long danwii00__ = 10000000;

	long danwii01 = 3000;
	long danwii01_ = 9000;
	long danwii01__ = 40000;


	long danwii02 = 100000;
	long danwii02_ = 300000;
	long danwii02__ = 500000;
	
	long danwii03 = 1500000;
	long danwii03_ = 4000000;
	long danwii03__ = 7000000;


	long danwii04 = 6000000;
	long danwii04_ = 10000000;
	long danwii04__ = 30000000;


	long danwii05 = 20000000;
	long danwii05_ = 40000000;
	long danwii05__ = 65000000;



	void RefreshInfo(){
		pvc00_name_txt.text = "자동터치 "+GameVar.AUTO_LEVEL+"Lv";
		pvc01_name_txt.text = "눈알붙히기 "+GameVar.PVC01_LEVEL+"Lv";
		pvc02_name_txt.text = "노가다 "+GameVar.PVC02_LEVEL+"Lv";
		pvc03_name_txt.text = "대리운전 "+GameVar.PVC03_LEVEL+"Lv";
		pvc04_name_txt.text = "회사 말단사원 "+GameVar.PVC04_LEVEL+"Lv";
		pvc05_name_txt.text = "회사 사장 "+GameVar.PVC05_LEVEL+"Lv";

		// The interval drops by 0.05 s per level from 4.05, so level 1 shows 4.00 and level 75,
		// the cap in upgrade00, shows 0.30.
		pvc00_capa_txt.text = "자동터치속도\n1터치/"+string.Format("{0:f2}", 4.05f - GameVar.AUTO_LEVEL*0.05f)+"초";
		// The per-touch amount is the level times the source's base amount, printed with group
		// separators by the n0 format.
		pvc01_capa_txt.text = string.Format("{0}", (GameVar.PVC01_LEVEL*GameVar.get_swing_money_pvc01).ToString("n0")) + "원/터치";
		pvc02_capa_txt.text = string.Format("{0}", (GameVar.PVC02_LEVEL*GameVar.get_swing_money_pvc02).ToString("n0")) + "원/터치";
		pvc03_capa_txt.text = string.Format("{0}", (GameVar.PVC03_LEVEL*GameVar.get_swing_money_pvc03).ToString("n0")) + "원/터치";
		pvc04_capa_txt.text = string.Format("{0}", (GameVar.PVC04_LEVEL*GameVar.get_swing_money_pvc04).ToString("n0")) + "원/터치";
		pvc05_capa_txt.text = string.Format("{0}", (GameVar.PVC05_LEVEL*GameVar.get_swing_money_pvc05).ToString("n0")) + "원/터치";
		


		// Auto-touch tiers break at 20 and 40. For example, level 19 costs 19*50000 = 950,000,
		// level 20 jumps to 20*1,000,000 = 20,000,000, and level 40 costs 400,000,000. At level 0
		// the price is 0.
		if(GameVar.AUTO_LEVEL < 20){
			upgrade_price00 = GameVar.AUTO_LEVEL*danwii00;
		}else if(GameVar.AUTO_LEVEL >= 20 && GameVar.AUTO_LEVEL < 40){
			upgrade_price00 = GameVar.AUTO_LEVEL*danwii00_;
		}else {
			upgrade_price00 = GameVar.AUTO_LEVEL*danwii00__;
		}

		// Sources 01 to 05 share tier breaks at 30 and 100. For PVC01, level 29 costs 87,000,
		// level 30 costs 270,000 and level 100 costs 4,000,000.
		if(GameVar.PVC01_LEVEL < 30){
			upgrade_price01 = GameVar.PVC01_LEVEL*danwii01;
		}else if(GameVar.PVC01_LEVEL >= 30 && GameVar.PVC01_LEVEL < 100){
			upgrade_price01 = GameVar.PVC01_LEVEL*danwii01_;
		}else {
			upgrade_price01 = GameVar.PVC01_LEVEL*danwii01__;
		}

		if(GameVar.PVC02_LEVEL < 30){
			upgrade_price02 = GameVar.PVC02_LEVEL*danwii02;
		}else if(GameVar.PVC02_LEVEL >= 30 && GameVar.PVC02_LEVEL < 100){
			upgrade_price02 = GameVar.PVC02_LEVEL*danwii02_;
		}else {
			upgrade_price02 = GameVar.PVC02_LEVEL*danwii02__;
		}


		if(GameVar.PVC03_LEVEL < 30){
			upgrade_price03 = GameVar.PVC03_LEVEL*danwii03;
		}else if(GameVar.PVC03_LEVEL >= 30 && GameVar.PVC03_LEVEL < 100){
			upgrade_price03 = GameVar.PVC03_LEVEL*danwii03_;
		}else {
			upgrade_price03 = GameVar.PVC03_LEVEL*danwii03__;
		}



		if(GameVar.PVC04_LEVEL < 30){
			upgrade_price04 = GameVar.PVC04_LEVEL*danwii04;
		}else if(GameVar.PVC04_LEVEL >= 30 && GameVar.PVC04_LEVEL < 100){
			upgrade_price04 = GameVar.PVC04_LEVEL*danwii04_;
		}else {
			upgrade_price04 = GameVar.PVC04_LEVEL*danwii04__;
		}


		if(GameVar.PVC05_LEVEL < 30){
			upgrade_price05 = GameVar.PVC05_LEVEL*danwii05;
		}else if(GameVar.PVC05_LEVEL >= 30 && GameVar.PVC05_LEVEL < 100){
			upgrade_price05 = GameVar.PVC05_LEVEL*danwii05_;
		}else {
			upgrade_price05 = GameVar.PVC05_LEVEL*danwii05__;
		}

		pvc00_upgrade_txt.text = string.Format("{0}", upgrade_price00.ToString("n0")) + "원";
		pvc01_upgrade_txt.text = string.Format("{0}", upgrade_price01.ToString("n0")) + "원";


		// An unlocked source hides its lock and shows a price. A locked one hides the price text
		// entirely, so its old value is never seen.
		if(GameVar.TONGRO_02){
			lock02.SetActive(false);
			pvc02_upgrade_txt.gameObject.SetActive(true);
			pvc02_upgrade_txt.text = string.Format("{0}", upgrade_price02.ToString("n0")) + "원";
		}else {
			lock02.SetActive(true);
			pvc02_upgrade_txt.gameObject.SetActive(false);
		}

		if(GameVar.TONGRO_03){
			lock03.SetActive(false);
			pvc03_upgrade_txt.gameObject.SetActive(true);
			pvc03_upgrade_txt.text = string.Format("{0}", upgrade_price03.ToString("n0")) + "원";
		}else {
			lock03.SetActive(true);
			pvc03_upgrade_txt.gameObject.SetActive(false);
		}


		if(GameVar.TONGRO_04){
			lock04.SetActive(false);
			pvc04_upgrade_txt.gameObject.SetActive(true);
			pvc04_upgrade_txt.text = string.Format("{0}", upgrade_price04.ToString("n0")) + "원";
		}else {
			lock04.SetActive(true);
			pvc04_upgrade_txt.gameObject.SetActive(false);
		}



		if(GameVar.TONGRO_05){
			lock05.SetActive(false);
			pvc05_upgrade_txt.gameObject.SetActive(true);
			pvc05_upgrade_txt.text = string.Format("{0}", upgrade_price05.ToString("n0")) + "원";
		}else {
			lock05.SetActive(true);
			pvc05_upgrade_txt.gameObject.SetActive(false);
		}

	}

	void OnEnable(){
		RefreshInfo();
	}

	/// <summary>
	/// Close button: plays the click sound and deactivates this panel. Reopening it runs OnEnable
	/// and so a fresh refresh.
	/// </summary>
	public void x(){
		SoundManager.GetInstance.PlaySound("button", false);
		this.gameObject.SetActive(false);
	}


	public void upgrade00(){

		// Levels 0 to 74 can be bought, so the highest auto level that can be reached is 75.
		if(GameVar.AUTO_LEVEL < 75){
			if(GameVar.Money >= upgrade_price00){
				SoundManager.GetInstance.PlaySound("button", false);
				// Money is taken before the level rises, and RefreshInfo then reprices from the
				// new level.
				GameVar.Money -= upgrade_price00;
				GameVar.AUTO_LEVEL += 1;
				RefreshInfo();
			}else {
				Alert("잔고 바닥!!");
			}
		}else {
			Alert("자동터치 업그레이드 한계입니다.");
		}


	}


	/// <summary>
	/// This source has no level cap and no lock check.
	/// </summary>
	public void upgrade01(){
		if(GameVar.Money >= upgrade_price01){
			SoundManager.GetInstance.PlaySound("button", false);
			GameVar.Money -= upgrade_price01;
			GameVar.PVC01_LEVEL += 1;
			RefreshInfo();
		}else {
			Alert("잔고 바닥!!");
		}
	}


	public void upgrade02(){
		// A locked source returns with no sound and no alert. lock02 reflects TONGRO_02 only as of
		// the last RefreshInfo.
		if(!lock02.activeSelf){
			if(GameVar.Money >= upgrade_price02){
				SoundManager.GetInstance.PlaySound("button", false);
				GameVar.Money -= upgrade_price02;
				GameVar.PVC02_LEVEL += 1;
				RefreshInfo();
			}else {
				Alert("잔고 바닥!!");
			}
		}
	}


	public void upgrade03(){
		if(!lock03.activeSelf){
			if(GameVar.Money >= upgrade_price03){
				SoundManager.GetInstance.PlaySound("button", false);
				GameVar.Money -= upgrade_price03;
				GameVar.PVC03_LEVEL += 1;
				RefreshInfo();
			}else {
				Alert("잔고 바닥!!");
			}
		}
	}

	public void upgrade04(){
		if(!lock04.activeSelf){
			if(GameVar.Money >= upgrade_price04){
				SoundManager.GetInstance.PlaySound("button", false);
				GameVar.Money -= upgrade_price04;
				GameVar.PVC04_LEVEL += 1;
				RefreshInfo();
			}else {
				Alert("잔고 바닥!!");
			}
		}
	}


	public void upgrade05(){
		if(!lock05.activeSelf){
			if(GameVar.Money >= upgrade_price05){
				SoundManager.GetInstance.PlaySound("button", false);
				GameVar.Money -= upgrade_price05;
				GameVar.PVC05_LEVEL += 1;
				RefreshInfo();
			}else {
				Alert("잔고 바닥!!");
			}
		}
	}
	/// <summary>
	/// Opens the message popup only when it is not already open, so repeated failed taps neither
	/// replay the sound nor overwrite the current text. It is activated before SendMessage because
	/// Unity does not deliver messages to inactive objects. The text goes to whichever component on
	/// it has a SetText method.
	/// </summary>
	void Alert(string s){
		if(!MomentMessagePopObj.activeSelf){
			SoundManager.GetInstance.PlaySound("not_money", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", s);
		}
	}
}
