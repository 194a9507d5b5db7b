/*
 * Runs the main room scene of an idle tapping game. It earns money from taps and from a timed
 * auto-earn loop, applies boosters, asks for rent and grants the offline reward. Start loads an
 * interstitial ad, starts the AutoEarn, GiveStart and TalkStart coroutines and, once per launch,
 * CheckNoneConectingTimeReward. It then shows one-time milestone popups, finds the worker sprites,
 * and calls SetWork and LeaseInfo. Update (taps while OnEarning) and AutoEarn both call
 * TouchLogic, which works out each earning from the TONGRO flags, the PVC levels and the booster
 * flags in GameVar. UI buttons call the public methods to open and close panels, pay or skip rent,
 * and start boosters, whose countdowns run through InvokeRepeating.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public class TouchManager : MonoBehaviour {
	public Camera MainCamera;
	public GameObject TotalScroll;
	public Animation Ani_BlackBG;
	
	private Transform t_TotalScroll;
	/// <summary>
	/// OnEarning is true between main_ui("1") and earning_out. It gates tap earning in Update, the
	/// ring coroutine and the idle talk lines.
	/// </summary>
	private bool OnEarning, OnRoom;
	public GameObject tpPoint01;
	
	/// <summary>
	/// Spawn point for coins, copied from tpPoint01 in Start with z forced to -951.
	/// </summary>
	Vector3 v_tpPoint01;
	
	public GameObject Coin;
	GameObject CoinPref;
	
	public TextMesh money_txt;
	public TextMesh delay_txt;

	public GameObject earning_btn_group, room_btn_group, StarGroup, main_ui_group;
	public Transform t_earning_page;
	/// <summary>
	/// Seven launch directions. TouchLogic picks one at random and multiplies it by 1000 as the
	/// force on each spawned coin, so (8,-1,0) pushes a coin right and slightly down.
	/// </summary>
	Vector3[] coin_pos = new Vector3[]{new Vector3(2f, -1f, 0f),new Vector3(8f, -1f, 0f),new Vector3(5f, -1f, 0f), new Vector3(0f, -1f, 0f),new Vector3(-6f, -1f, 0f),new Vector3(-7f, -1f, 0f),new Vector3(-8f, -1f, 0f)};
	
	public Text EarnText;
	/// <summary>
	/// The per-tap earning from the last TouchLogic call, kept in a field between calls.
	/// </summary>
	long amount_earn;
	Vector3 tempeffect;
	Transform t_up;
	/// <summary>
	/// The y position the floating earn text jumps back to on each shown tap. LateUpdate raises it
	/// from there until it passes 680.
	/// </summary>
	float TextStartPointY = 250;
	
	public GameObject MomentMessagePopObj;
	
	/// <summary>
	/// Seconds left on the normal booster. It starts at 10, and CountDown sets it back to 10 when
	/// the booster ends; countG does the same for the gold booster.
	/// </summary>
	int count = 10;
	public TextMesh BoosterText, ItemNumText, CounterText;
	
	int countG = 10;
	public TextMesh BoosterTextG, ItemNumTextG, CounterTextG;

	public GameObject LeftScrollBG, RightScrollBG, RightScrollBG01;
	public GameObject UpgradeScroll, ItemScroll;
	public GameObject x_upgrade_btn;
	public GameObject Back;
	
	public GameObject WasteObj;

	public GameObject MissionObj;


	int bc = 15;
	
	/// <summary>
	/// Seconds between rent-day popups in GiveStart.
	/// </summary>
	float time = 150f;
	
	public GameObject GivePop;
	/// <summary>
	/// Rent for the basement (FLOOR 0) and for any other floor while the home is not owned; Start
	/// and main_ui case 4 choose between them.
	/// </summary>
	long jiha_walse = 200000;
	long first_walse = 1700000;

	public GameObject NoticePop;

	public GameObject front_phone;
	private GoogleMobileAds.Api.InterstitialAd interstitial;

	#region Bear Tongro Index
		public GameObject sangin;
		public GameObject Bear;
		tk2dSprite bear_sprite;
		int adjust01 = 3;
		/// <summary>
		/// Frame counter shared by all five worker animations in TouchLogic; SetWork sets it back
		/// to 1 whenever it picks a worker. complete_bear_index names which bear child, "01" to
		/// "04", is revealed next.
		/// </summary>
		int bear_index = 1;
		int complete_bear_index = 1;
		Transform bear_t;

		public GameObject Kok;
		tk2dSprite kok_sprite;
		int adjust02 = 3;

		public GameObject Drive;
		tk2dSprite drive_sprite;
		int adjust03 = 3;

		public GameObject Company;
		tk2dSprite company_sprite;
		int adjust04 = 3;

		public GameObject Sajang;
		tk2dSprite sajang_sprite;
		int adjust05 = 3;
	#endregion

	public TextMesh lease_info_txt;
	/// <summary>
	/// Current rent, set only when GameVar.MYHOME is false; in an owned home it stays at its
	/// default of 0.
	/// </summary>
	long price;

	public GameObject EarningBG;

	public GameObject fill;

	public CtrAddFunction aCtrAddFunction;

	#region 납부 필요한 항목
		Texture t;
	#endregion
	
	#region 수령 필요한 항목
		/// <summary>
		/// Becomes true after the bear's first full three-frame cycle, and from then on lets
		/// TouchLogic reveal the bear's children.
		/// </summary>
		bool COMPLETE_BEAR_START;
		string who = string.Empty;
		Vector3 temp;
		
		public GameObject cut01, cut02;
		
		/// <summary>
		/// Base claim amounts for each worker tier; ring multiplies the one matching the current
		/// tier by 10.
		/// </summary>
		long claim_price01 = 300000;
		long claim_price02 = 5000000;
		long claim_price03 = 50000000;
		long claim_price04 = 800000000;
		long claim_price05 = 50000000000;
		
		/// <summary>
		/// Makes a second ring call show an "already calling" alert while the first one is still
		/// waiting out its 4.5 s delay.
		/// </summary>
		bool RINGING;
		
		long result_claim_price;
	#endregion
	
	int sg;
	
	
	
	public GameObject TalkBox;
	
	void Start () {
		// The ad is requested here, and LateUpdate shows it once it has loaded unless
		// GameVar.NO_ADS is set.
		interstitial = new GoogleMobileAds.Api.InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID");
		GoogleMobileAds.Api.AdRequest request = new GoogleMobileAds.Api.AdRequest.Builder().Build();
		interstitial.LoadAd(request);
		
		// With multi-touch off, Update sees at most one touch per frame, so one tap earns once.
		Input.multiTouchEnabled = false;

		v_tpPoint01.x = tpPoint01.transform.position.x;
		v_tpPoint01.y = tpPoint01.transform.position.y;
		v_tpPoint01.z = -951f;

		t_up = EarnText.transform;
		ItemNumText.text = "X " + GameVar.ITEM;
		ItemNumTextG.text = "X " + GameVar.GOLD_ITEM;
		CounterText.text = string.Empty + count;
		CounterTextG.text = string.Empty + countG;
		t_TotalScroll = TotalScroll.transform;
		
		// AutoEarn's first step is a wait, so it cannot reach TouchLogic before the rest of Start
		// has looked up the sprites below.
		StartCoroutine("AutoEarn");

		// Rent applies only to rented rooms. Here price feeds delay_txt, LeaseInfo and GiveStart.
		// For example, the basement with 3 overdue payments shows 600,000, grouped by the current
		// culture's "n0" format.
		if(!GameVar.MYHOME)
		{
			if(GameVar.FLOOR == 0)
			{
				price = jiha_walse;
			}
			else
			{
				price = first_walse;
			}
			delay_txt.text = "월세 연체 " + (price * GameVar.WALSE_DELAY_NUM).ToString("n0") + "원";
			StartCoroutine("GiveStart");
		}
		else
		{
			// In an owned home no rent is due, so the overdue line is hidden.
			delay_txt.gameObject.SetActive(false);
		}
		
		// The int overload of Random.Range excludes its maximum, so the first talk line is one of
		// 1 to 28. TalkStart then walks on through 31 and wraps to 1.
		talk_index = UnityEngine.Random.Range(1, 29);
		StartCoroutine("TalkStart");
		// LifeScene loads again on each return from the street, which is no time away, so the
		// offline reward is checked once a launch, at the first LifeScene.
		if(!rewardChecked)
		{
			rewardChecked = true;
			StartCoroutine("CheckNoneConectingTimeReward");
		}
		
		// Each milestone key is set to 1 before its popup, so each message shows once per save. If
		// several conditions hold on one load, each plays its sound and sends SetText to the same
		// popup, in order.
		if(PlayerPrefs.GetInt("mission01", 0) == 0 && GameVar.FLOOR == 1)
		{
			PlayerPrefs.SetInt("mission01", 1);
			SoundManager.GetInstance.PlaySound("clear", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", "축하합니다. 1층 월세 건물로 이사왔습니다.");
		}
		
		if(PlayerPrefs.GetInt("mission03", 0) == 0 && GameVar.MYHOME)
		{
			PlayerPrefs.SetInt("mission03", 1);
			SoundManager.GetInstance.PlaySound("clear", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", "축하합니다. 매수하여 자기 집이 되었습니다!");
		}
		
		if(PlayerPrefs.GetInt("mission04", 0) == 0 && GameVar.FLOOR == 2)
		{
			PlayerPrefs.SetInt("mission04", 1);
			SoundManager.GetInstance.PlaySound("clear", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", "2층을 증축하였습니다! '위층' 버튼을 눌러 올라가보세요!");
		}
		
		if(PlayerPrefs.GetInt("mission05", 0) == 0 && GameVar.FLOOR2_MAN)
		{
			PlayerPrefs.SetInt("mission05", 1);
			SoundManager.GetInstance.PlaySound("clear", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", "2층 세입자가 들어왔습니다!");
		}
		
		if(PlayerPrefs.GetInt("mission06", 0) == 0 && GameVar.FLOOR == 3)
		{
			PlayerPrefs.SetInt("mission06", 1);
			SoundManager.GetInstance.PlaySound("clear", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", "3층을 증축하였습니다!");
		}

		if(PlayerPrefs.GetInt("mission07", 0) == 0 && GameVar.FLOOR3_GIRL)
		{
			PlayerPrefs.SetInt("mission07", 1);
			SoundManager.GetInstance.PlaySound("clear", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", "3층 세입자가 들어왔습니다!");
		}

		if(PlayerPrefs.GetInt("mission09", 0) == 0 && GameVar.FLOOR == 4)
		{
			PlayerPrefs.SetInt("mission09", 1);
			SoundManager.GetInstance.PlaySound("clear", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", "4층을 증축하였습니다!");
		}
		
		if(PlayerPrefs.GetInt("FLOOR05", 0) == 0 && GameVar.FLOOR == 5)
		{
			PlayerPrefs.SetInt("FLOOR05", 1);
			SoundManager.GetInstance.PlaySound("clear", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", "5층을 증축하였습니다!");
		}
		
		if(PlayerPrefs.GetInt("floor04_man", 0) == 0 && GameVar.FLOOR4_MAN)
		{
			PlayerPrefs.SetInt("floor04_man", 1);
			SoundManager.GetInstance.PlaySound("clear", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", "4층 세입자가 들어왔습니다!");
		}
		
		if(PlayerPrefs.GetInt("floor05_man", 0) == 0 && GameVar.FLOOR5_MAN)
		{
			PlayerPrefs.SetInt("floor05_man", 1);
			SoundManager.GetInstance.PlaySound("clear", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", "5층 세입자가 들어왔습니다!");
		}
		
		// Each worker's "img" child holds the tk2dSprite whose frames TouchLogic swaps.
		bear_sprite = Bear.transform.FindChild("img").gameObject.GetComponent<tk2dSprite>();
		bear_t = Bear.transform;

		kok_sprite = Kok.transform.FindChild("img").gameObject.GetComponent<tk2dSprite>();
		
		drive_sprite = Drive.transform.FindChild("img").gameObject.GetComponent<tk2dSprite>();
		
		company_sprite = Company.transform.FindChild("img").gameObject.GetComponent<tk2dSprite>();
		
		sajang_sprite = Sajang.transform.FindChild("img").gameObject.GetComponent<tk2dSprite>();
		
		SetWork();
		
		LeaseInfo();
	}
	
	/// <summary>
	/// Resets CURRENT_FLOOR to 1, the only floor where TalkStart speaks, and builds the room label.
	/// FLOOR 1 gets the first-floor text, and any other floor value gets the basement text. Rent
	/// goes through Literal, so 200,000 shows as "20만".
	/// </summary>
	void LeaseInfo()
	{
		GameVar.CURRENT_FLOOR = 1;
		lease_info_txt.text = string.Empty;
		if(GameVar.MYHOME)
		{
			lease_info_txt.text = "우리집\n체력 " + GameVar.HEALTH;
		}
		else
		{
			if(GameVar.FLOOR == 1)
			{
				lease_info_txt.text = "1층건물 월세방\n월세 " + Literal(price) + "\n체력 " + GameVar.HEALTH;
			}
			else
			{
				lease_info_txt.text = "반지하 월세방\n월세 " + Literal(price) + "\n체력 " + GameVar.HEALTH;
			}
		}
		
	}
	
	/// <summary>
	/// Earns one tap's worth on a timer whether or not the earning screen is open; TouchLogic skips
	/// the visuals when EarningBG is inactive. The interval is 4.05 - AUTO_LEVEL × 0.05, so level 0
	/// waits 4.05 s and level 10 waits 3.55 s.
	/// </summary>
	IEnumerator AutoEarn()
	{
		while(true)
		{
			yield return new WaitForSeconds(4.05f - GameVar.AUTO_LEVEL * 0.05f);
			TouchLogic();
		}
	}
	
	/// <summary>
	/// Shows the one worker that matches the run of TONGRO flags set from 01 upward. A combination
	/// that is not such a run, such as 02 set without 01, matches no branch and leaves visibility
	/// as it was. Each branch sets bear_index back to 1 so the new worker starts on its first
	/// frame.
	/// </summary>
	public void SetWork()
	{
		if(GameVar.TONGRO_01 && GameVar.TONGRO_02 == false && GameVar.TONGRO_03 == false && GameVar.TONGRO_04 == false && GameVar.TONGRO_05 == false)
		{
			bear_index = 1;
			Bear.SetActive(true);
			Kok.SetActive(false);
			Drive.SetActive(false);
			Company.SetActive(false);
			Sajang.SetActive(false);
		}
		else if(GameVar.TONGRO_01 && GameVar.TONGRO_02 && GameVar.TONGRO_03 == false && GameVar.TONGRO_04 == false && GameVar.TONGRO_05 == false)
		{
			bear_index = 1;
			Bear.SetActive(false);
			Kok.SetActive(true);
			Drive.SetActive(false);
			Company.SetActive(false);
			Sajang.SetActive(false);
		}
		else if(GameVar.TONGRO_01 && GameVar.TONGRO_02 && GameVar.TONGRO_03 && GameVar.TONGRO_04 == false && GameVar.TONGRO_05 == false)
		{
			bear_index = 1;
			Bear.SetActive(false);
			Kok.SetActive(false);
			Drive.SetActive(true);
			Company.SetActive(false);
			Sajang.SetActive(false);
		}
		else if(GameVar.TONGRO_01 && GameVar.TONGRO_02 && GameVar.TONGRO_03 && GameVar.TONGRO_04 && GameVar.TONGRO_05 == false)
		{
			bear_index = 1;
			Bear.SetActive(false);
			Kok.SetActive(false);
			Drive.SetActive(false);
			Company.SetActive(true);
			Sajang.SetActive(false);
		}
		else if(GameVar.TONGRO_01 && GameVar.TONGRO_02 && GameVar.TONGRO_03 && GameVar.TONGRO_04 && GameVar.TONGRO_05)
		{
			bear_index = 1;
			Bear.SetActive(false);
			Kok.SetActive(false);
			Drive.SetActive(false);
			Company.SetActive(false);
			Sajang.SetActive(true);
		}
	}
	
	/// <summary>
	/// Every `time` seconds (150 by default) it reopens GivePop with the rent amount. It loops for
	/// the life of the scene whether or not the last popup was answered.
	/// </summary>
	IEnumerator GiveStart()
	{
		while(true)
		{
			yield return new WaitForSeconds(time);
			GivePop.SetActive(true);
			GivePop.SendMessage("SetText", "오늘은 월세 납부일입니다.\n" + Literal(price) + "원을 지불하세요.");
		}
	}
	
	/// <summary>
	/// Pays only when Money covers the rent. On success it closes the popup and saves; when money
	/// is short, the popup stays open so give_no can still be chosen.
	/// </summary>
	public void give_yes()
	{
		if(GameVar.Money >= price)
		{
			SoundManager.GetInstance.PlaySound("clear", false);
			GameVar.Money = GameVar.Money - price;
			AlertSuccess("월세 납부!");
			GivePop.SetActive(false);
			GameVar.Save();
		}
		else
		{
			Alert("자금이 모자랍니다!");
		}
	}
	
	/// <summary>
	/// Each refusal adds one to WALSE_DELAY_NUM, and the overdue total shown is price times that
	/// count, so two refusals in the basement show 400,000.
	/// </summary>
	public void give_no()
	{
		SoundManager.GetInstance.PlaySound("button", false);
		Alert("월세가 연체 되었습니다!");
		GameVar.WALSE_DELAY_NUM ++;
		delay_txt.text = "월세 연체 " + (price * GameVar.WALSE_DELAY_NUM).ToString("n0") + "원";
		GivePop.SetActive(false);
		GameVar.Save();
	}
	
	void LateUpdate()
	{
		if(GameVar.NO_ADS){}
		else{
			if(interstitial.IsLoaded()){
				interstitial.Show();
			}
		}
		
		// The money text is refreshed on every frame before the early return below, so it stays
		// current even while the floating text is idle.
		money_txt.text = string.Empty + GameVar.Money.ToString("n0");
		Vector3 tpt = t_up.position;
		// Once the floating text passes y 680 it stays there until TouchLogic moves it back to
		// TextStartPointY.
		if(tpt.y > 680)
			return;
		
		// Rises 400 units per second using smoothDeltaTime, so going from 250 to 680 takes about
		// 1.1 s.
		tempeffect.y = t_up.position.y +  400f * Time.smoothDeltaTime;
		tempeffect.x = t_up.position.x;
		tempeffect.z = t_up.position.z;
		t_up.position = tempeffect;
	}
	
	
	/// <summary>
	/// Only the Began phase counts, so holding a finger down earns once. Taps are ignored while the
	/// Back overlay is active, which upgrade, item and main_ui cases 2 and 5 turn on.
	/// </summary>
	void Update () {
		for (int i = 0; i < Input.touchCount; i++) {
			
			Touch touch = Input.GetTouch(i);
			
			if (touch.phase == TouchPhase.Began) {
				RaycastHit2D hit = Physics2D.Raycast(MainCamera.ScreenToWorldPoint(Input.GetTouch(i).position), Vector2.zero);
				
				if(OnEarning)
				{
					if (!Back.activeSelf) {
						TouchLogic();
					}
				}
			}
		}
	
	}
	
	/// <summary>
	/// Button handler. The argument is a numeric string read with int.Parse, so a non-numeric value
	/// throws, and numbers without a case do nothing.
	/// </summary>
	public void main_ui(string i)
	{
		switch(int.Parse(i))
		{
		case 1://돈벌기
			SoundManager.GetInstance.PlaySound("button", false);
			EarningBG.SetActive(true);
			EarnText.gameObject.SetActive(true);
			Ani_BlackBG.PlayQueued("bg_ani");
			OnEarning = true;
			
			// Both booster flags are cleared on entry; earning_out refuses to leave while either
			// booster runs.
			GameVar.BOOSTER_TIME = false;
			GameVar.GOLD_BOOSTER_TIME = false;
			
			earning_btn_group.SetActive(true);
			main_ui_group.SetActive(false);
			
			aCtrAddFunction.Hide();
			break;

		case 2://배변대
			WasteObj.SetActive(true);
			
			x_upgrade_btn.SetActive(true);
			
			RightScrollBG01.SetActive(true);
			
			Back.SetActive(true);
			
			break;

		case 3:
			break;
			
		case 4://이동
			if(!GameVar.MYHOME)
			{
				if(GameVar.FLOOR == 0)
				{
					price = jiha_walse;
				}
				else
				{
					price = first_walse;
				}
				
				// Stores the overdue total for StreetScene before leaving; first-floor rent of
				// 1,700,000 with 2 delays gives 3,400,000.
				GameVar.current_delay_price = price * GameVar.WALSE_DELAY_NUM;
			}
			else
			{
				delay_txt.gameObject.SetActive(false);
			}
			
			AutoFade.LoadLevel("StreetScene", 0.5f, 0, Color.black);
			break;

		case 5://미션
			MissionObj.SetActive(true);
			
			x_upgrade_btn.SetActive(true);
			
			RightScrollBG01.SetActive(true);
			
			Back.SetActive(true);
			fill.SetActive(false);
			
			break;
		}
	}

	public bool EarnCheck()
	{
		return OnEarning;
	}
	
	/// <summary>
	/// The per-tap earning is the sum of level × per-swing money for each PVC tier that the TONGRO
	/// flags unlock. The checks run from 05 down, so the highest tier includes every lower one. For
	/// example, PVC01 at level 3 earning 100 plus PVC02 at level 2 earning 500 gives 1,300.
	/// </summary>
	void TouchLogic()
	{
		if(GameVar.TONGRO_05)
		{
			amount_earn = GameVar.PVC01_LEVEL * GameVar.get_swing_money_pvc01 + 
				GameVar.PVC02_LEVEL * GameVar.get_swing_money_pvc02 + 
					GameVar.PVC03_LEVEL * GameVar.get_swing_money_pvc03 + 
						GameVar.PVC04_LEVEL * GameVar.get_swing_money_pvc04 + 
							GameVar.PVC05_LEVEL * GameVar.get_swing_money_pvc05;
		}
		else
		{
			if(GameVar.TONGRO_04)
			{
				amount_earn = GameVar.PVC01_LEVEL * GameVar.get_swing_money_pvc01 + 
					GameVar.PVC02_LEVEL * GameVar.get_swing_money_pvc02 + 
						GameVar.PVC03_LEVEL * GameVar.get_swing_money_pvc03 + 
							GameVar.PVC04_LEVEL * GameVar.get_swing_money_pvc04;
			}
			else
			{
				if(GameVar.TONGRO_03)
				{
					amount_earn = GameVar.PVC01_LEVEL * GameVar.get_swing_money_pvc01 + 
						GameVar.PVC02_LEVEL * GameVar.get_swing_money_pvc02 + 
							GameVar.PVC03_LEVEL * GameVar.get_swing_money_pvc03;
				}
				else
				{
					if(GameVar.TONGRO_02)
					{
						amount_earn = GameVar.PVC01_LEVEL * GameVar.get_swing_money_pvc01 + 
							GameVar.PVC02_LEVEL * GameVar.get_swing_money_pvc02;
					}
					else
					{
						if(GameVar.TONGRO_01)
						{
							amount_earn = GameVar.PVC01_LEVEL * GameVar.get_swing_money_pvc01;
						}
					}
				}
			}
		}
		
		// The two boosters cannot overlap, because booster and booster_gold both check that
		// neither is active, so at most one multiplier applies: 1,300 becomes 13,000 or 130,000.
		if(GameVar.BOOSTER_TIME)
		{
			amount_earn = amount_earn * 10;
		}
		else if(GameVar.GOLD_BOOSTER_TIME)
		{
			amount_earn = amount_earn * 100;
		}

		GameVar.Money = GameVar.Money + amount_earn;


		
		// Visual feedback runs only while the earning page is shown; otherwise auto-earn ticks add
		// money silently.
		if(EarningBG.activeSelf)
		{
			EarnText.text = "+" + amount_earn;
			tempeffect.y = TextStartPointY;
			tempeffect.x = t_up.position.x;
			tempeffect.z = t_up.position.z;
			t_up.position = tempeffect;
			
			// Uses the same TONGRO test as SetWork, so the sprite animated here is the worker
			// SetWork made visible.
			if(GameVar.TONGRO_01 && GameVar.TONGRO_02 == false && GameVar.TONGRO_03 == false && GameVar.TONGRO_04 == false && GameVar.TONGRO_05 == false)
			{
				SoundManager.GetInstance.PlaySound("bear_touch", false);
				bear_sprite.SetSprite("bear0" + bear_index);
				// The bear cycles frames 1 to 3. After the first cycle, each return to frame 1
				// reveals the next child. Taps 1 to 3 show frames 1, 2 and 3 and set
				// COMPLETE_BEAR_START. Tap 4 reveals "01", tap 7 "02", tap 10 "03" and tap 13
				// "04". Tap 16 hides all four and shows "01" again.
				if(COMPLETE_BEAR_START)
				{
					if(bear_index == 1)
					{
						if(complete_bear_index >= 5)
						{
							complete_bear_index = 1;
							bear_t.FindChild("01").gameObject.SetActive(false);
							bear_t.FindChild("02").gameObject.SetActive(false);
							bear_t.FindChild("03").gameObject.SetActive(false);
							bear_t.FindChild("04").gameObject.SetActive(false);
						}

						bear_t.FindChild("0" + complete_bear_index).gameObject.SetActive(true);
						complete_bear_index ++;
					}
				}

				bear_index ++;
				if(bear_index >= 4)
				{
					bear_index = 1;
					COMPLETE_BEAR_START = true;
				}

				CoinPref = Instantiate(Coin, v_tpPoint01, Quaternion.identity) as GameObject;
				// Random.Range with int arguments excludes the maximum, so every coin_pos entry
				// can be picked.
				CoinPref.rigidbody2D.AddForce(coin_pos[UnityEngine.Random.Range(0, coin_pos.Length)] * 1000);
			}
			else if(GameVar.TONGRO_01 && GameVar.TONGRO_02 && GameVar.TONGRO_03 == false && GameVar.TONGRO_04 == false && GameVar.TONGRO_05 == false)
			{
				// The kok, drive and sajang workers alternate between two frames (index 1 and 2);
				// the company worker cycles through three.
				SoundManager.GetInstance.PlaySound("nogada", false);
				kok_sprite.SetSprite("kok0" +  bear_index);
				bear_index ++;
				if(bear_index >= 3)
				{
					bear_index = 1;
				}
				
				CoinPref = Instantiate(Coin, v_tpPoint01, Quaternion.identity) as GameObject;
				CoinPref.rigidbody2D.AddForce(coin_pos[UnityEngine.Random.Range(0, coin_pos.Length)] * 1000);
			}
			else if(GameVar.TONGRO_01 && GameVar.TONGRO_02 && GameVar.TONGRO_03 && GameVar.TONGRO_04 == false && GameVar.TONGRO_05 == false)
			{
				SoundManager.GetInstance.PlaySound("bear_touch", false);
				drive_sprite.SetSprite("drive0" +  bear_index);
				bear_index ++;
				if(bear_index >= 3)
				{
					bear_index = 1;
				}
				
				CoinPref = Instantiate(Coin, v_tpPoint01, Quaternion.identity) as GameObject;
				CoinPref.rigidbody2D.AddForce(coin_pos[UnityEngine.Random.Range(0, coin_pos.Length)] * 1000);
			}
			else if(GameVar.TONGRO_01 && GameVar.TONGRO_02 && GameVar.TONGRO_03 && GameVar.TONGRO_04 && GameVar.TONGRO_05 == false)
			{
				SoundManager.GetInstance.PlaySound("bear_touch", false);
				company_sprite.SetSprite("company0" +  bear_index);
				bear_index ++;
				if(bear_index >= 4)
				{
					bear_index = 1;
				}
				
				CoinPref = Instantiate(Coin, v_tpPoint01, Quaternion.identity) as GameObject;
				CoinPref.rigidbody2D.AddForce(coin_pos[UnityEngine.Random.Range(0, coin_pos.Length)] * 1000);
			}
			else if(GameVar.TONGRO_01 && GameVar.TONGRO_02 && GameVar.TONGRO_03 && GameVar.TONGRO_04 && GameVar.TONGRO_05)
			{
				SoundManager.GetInstance.PlaySound("bear_touch", false);
				sajang_sprite.SetSprite("sajang0" +  bear_index);
				bear_index ++;
				if(bear_index >= 3)
				{
					bear_index = 1;
				}
				
				CoinPref = Instantiate(Coin, v_tpPoint01, Quaternion.identity) as GameObject;
				CoinPref.rigidbody2D.AddForce(coin_pos[UnityEngine.Random.Range(0, coin_pos.Length)] * 1000);
			}
		}

	}

	void earn()
	{
	}

	/// <summary>
	/// Uses up one ITEM only when no booster is running. It shows "x10" in StarGroup, which the
	/// gold booster shares, and CountDown ends it after ten ticks. With no items left, a popup
	/// appears unless one is already open.
	/// </summary>
	public void booster()
	{
		if(!GameVar.BOOSTER_TIME && !GameVar.GOLD_BOOSTER_TIME)
		{
			if(GameVar.ITEM > 0)
			{
				
				StarGroup.SetActive(true);
				StarGroup.transform.Find("besu").GetComponent<tk2dTextMesh>().text = "x10";
				SoundManager.GetInstance.PlaySound("fever", false);
				GameVar.ITEM --;
				GameVar.BOOSTER_TIME = true;
				BoosterText.gameObject.SetActive(false);
				ItemNumText.gameObject.SetActive(false);
				CounterText.gameObject.SetActive(true);
				CounterText.text = string.Empty + count;
				StartCounter();
			}
			else
			{
				if(!MomentMessagePopObj.activeSelf)
				{
					SoundManager.GetInstance.PlaySound("not_money", false);
					MomentMessagePopObj.SetActive(true);
					MomentMessagePopObj.SendMessage("SetText", "부스터가 없습니다.");
				}
			}
		}
	}
	
	/// <summary>
	/// Gold version of booster: it uses GOLD_ITEM, shows "x100" and counts down through CountDownG
	/// with its own counter.
	/// </summary>
	public void booster_gold()
	{
		if(!GameVar.BOOSTER_TIME && !GameVar.GOLD_BOOSTER_TIME)
		{
			if(GameVar.GOLD_ITEM > 0)
			{
				
				StarGroup.SetActive(true);
				StarGroup.transform.Find("besu").GetComponent<tk2dTextMesh>().text = "x100";
				SoundManager.GetInstance.PlaySound("fever", false);
				GameVar.GOLD_ITEM --;
				GameVar.GOLD_BOOSTER_TIME = true;
				BoosterTextG.gameObject.SetActive(false);
				ItemNumTextG.gameObject.SetActive(false);
				CounterTextG.gameObject.SetActive(true);
				CounterTextG.text = string.Empty + countG;
				StartCounterG();
			}
			else
			{
				if(!MomentMessagePopObj.activeSelf)
				{
					SoundManager.GetInstance.PlaySound("not_money", false);
					MomentMessagePopObj.SetActive(true);
					MomentMessagePopObj.SendMessage("SetText", "부스터가 없습니다.");
				}
			}
		}
	}
	
	/// <summary>
	/// Blocked while either booster is active. Otherwise it parks the earning page at y 1014, hides
	/// the earning UI and calls aCtrAddFunction.Show, pairing the Hide in main_ui case 1.
	/// </summary>
	public void earning_out()
	{
		if(GameVar.BOOSTER_TIME || GameVar.GOLD_BOOSTER_TIME)
		{
			if(!MomentMessagePopObj.activeSelf)
			{
				SoundManager.GetInstance.PlaySound("not_money", false);
				MomentMessagePopObj.SetActive(true);
				MomentMessagePopObj.SendMessage("SetText", "부스터 사용중에는 나갈수 없습니다.");
			}
		}
		else
		{
			SoundManager.GetInstance.PlaySound("button", false);
			temp.x = t_earning_page.position.x;
			temp.y = 1014f;
			temp.z = t_earning_page.position.z;
			t_earning_page.position = temp;
			EarnText.gameObject.SetActive(false);
			OnEarning = false;
			
			earning_btn_group.SetActive(false);
			main_ui_group.SetActive(true);
			
			EarningBG.SetActive(false);
			
			aCtrAddFunction.Show();	
		}
	}
	
	public void upgrade()
	{
		SoundManager.GetInstance.PlaySound("button", false);
		UpgradeScroll.SetActive(true);
		x_upgrade_btn.SetActive(true);
		RightScrollBG01.SetActive(true);
		Back.SetActive(true);
	}
	
	public void performance()
	{
	}
	
	/// <summary>
	/// Closes every panel that upgrade, item and main_ui cases 2 and 5 open, plus cut01, cut02 and
	/// RightScrollBG. Turning Back off lets Update accept taps again.
	/// </summary>
	public void x_upgrade()
	{
		SoundManager.GetInstance.PlaySound("button", false);
		UpgradeScroll.SetActive(false);
		ItemScroll.SetActive(false);
		x_upgrade_btn.SetActive(false);
		
		cut01.SetActive(false);
		cut02.SetActive(false);
		
		WasteObj.SetActive(false);

		MissionObj.SetActive(false);
		
		RightScrollBG.SetActive(false);
		RightScrollBG01.SetActive(false);
		
		Back.SetActive(false);
	}
	
	public void item()
	{
		SoundManager.GetInstance.PlaySound("button", false);
		ItemScroll.SetActive(true);
		x_upgrade_btn.SetActive(true);
		RightScrollBG01.SetActive(true);
		Back.SetActive(true);
	}

	/// <summary>
	/// Does nothing while the earning screen is open. Otherwise it stores w in `who`, plays the
	/// ring, waits 4.5 s, then opens GivePop with ten times the tier's claim price and one of five
	/// random lines. For the TONGRO_02 tier that is 50,000,000, which Literal shows as "5000만".
	/// </summary>
	IEnumerator ring(string w)
	{
		if(!OnEarning)
		{
			if(!RINGING)
			{
				SoundManager.GetInstance.PlaySound("ring", false);
				RINGING = true;
				who = w;
				yield return new WaitForSeconds(4.5f);
				GivePop.SetActive(true);
				
				if(GameVar.TONGRO_01 && GameVar.TONGRO_02 == false && GameVar.TONGRO_03 == false && GameVar.TONGRO_04 == false && GameVar.TONGRO_05 == false)
				{
					result_claim_price = claim_price01 * 10;
				}
				else if(GameVar.TONGRO_01 && GameVar.TONGRO_02 && GameVar.TONGRO_03 == false && GameVar.TONGRO_04 == false && GameVar.TONGRO_05 == false)
				{
					result_claim_price = claim_price02 * 10;
				}
				else if(GameVar.TONGRO_01 && GameVar.TONGRO_02 && GameVar.TONGRO_03 && GameVar.TONGRO_04 == false && GameVar.TONGRO_05 == false)
				{
					result_claim_price = claim_price03 * 10;
				}
				else if(GameVar.TONGRO_01 && GameVar.TONGRO_02 && GameVar.TONGRO_03 && GameVar.TONGRO_04 && GameVar.TONGRO_05 == false)
				{
					result_claim_price = claim_price04 * 10;
				}
				else if(GameVar.TONGRO_01 && GameVar.TONGRO_02 && GameVar.TONGRO_03 && GameVar.TONGRO_04 && GameVar.TONGRO_05)
				{
					result_claim_price = claim_price05 * 10;
				}
				
				// The int overload of Random.Range gives 0 to 4, so each of the five cases can
				// occur.
				switch(UnityEngine.Random.Range(0, 5))
				{
				case 0:
					GivePop.SendMessage("SetText", "다시 부르실려구여? 그럼 먹을거 사먹게 " + Literal(result_claim_price) + "원만 주세요.");
					break;
				case 1:
					GivePop.SendMessage("SetText", "다시 부르실려구여? 그럼 아이퐁사게 " + Literal(result_claim_price) + "원만 주세요.");
					break;
				case 2:
					GivePop.SendMessage("SetText", "다시 부르실려구여? 그럼 옷좀사게 " + Literal(result_claim_price) + "원만 주세요.");
					break;
				case 3:
					GivePop.SendMessage("SetText", "다시 부르실려구여? 그럼 힐링하게 " + Literal(result_claim_price) + "원만 주세요.");
					break;
				case 4:
					GivePop.SendMessage("SetText", "다시 부르실려구여? 그럼 남친만나게 " + Literal(result_claim_price) + "원만 주세요.");
					break;
				}

				// RINGING is cleared only after the popup is shown, so a call made during the wait
				// gets the "already calling" alert instead.
				RINGING = false;
			}
			else
			{
				yield return null;
				SoundManager.GetInstance.PlaySound("not_money", false);
				MomentMessagePopObj.SetActive(true);
				MomentMessagePopObj.SendMessage("SetText", "이미 전화중입니다.");
			}
		}
		else
		{
			yield return null;
		}
	}
	
	/// <summary>
	/// CountDown first runs after 1 s and then every second; ten calls take count from 10 to 0, so
	/// the booster ends about 10 s after it starts.
	/// </summary>
	void StartCounter()
	{
		InvokeRepeating("CountDown", 1f, 1f);
	}
	
	void CountDown()
	{
		count--;
		CounterText.text = string.Empty + count;
		// At zero it restores the booster button and the refreshed item count, resets count to 10
		// for the next use and stops the repeat.
		if(count < 1)
		{
			StarGroup.SetActive(false);
			GameVar.BOOSTER_TIME = false;
			BoosterText.gameObject.SetActive(true);
			ItemNumText.gameObject.SetActive(true);
			CounterText.gameObject.SetActive(false);
			ItemNumText.text = "X " + GameVar.ITEM;
			count = 10;
			CancelInvoke("CountDown");	
		}
	}
	
	void StartCounterG()
	{
		InvokeRepeating("CountDownG", 1f, 1f);
	}

	/// <summary>
	/// Gold copy of CountDown with its own counter. Both share StarGroup, which is hidden when
	/// either one ends.
	/// </summary>
	void CountDownG()
	{
		countG--;
		CounterTextG.text = string.Empty + countG;
		if(countG < 1)
		{
			StarGroup.SetActive(false);
			GameVar.GOLD_BOOSTER_TIME = false;
			BoosterTextG.gameObject.SetActive(true);
			ItemNumTextG.gameObject.SetActive(true);
			CounterTextG.gameObject.SetActive(false);
			ItemNumTextG.text = "X " + GameVar.GOLD_ITEM;
			countG = 10;
			CancelInvoke("CountDownG");	
		}
	}
	
	int talk_index = 1;
	/// <summary>
	/// Every 15 s, while not earning and while CURRENT_FLOOR is 1, shows the next line in TalkBox
	/// and advances talk_index, wrapping from 31 back to 1. Ticks that fail the condition leave the
	/// index unchanged.
	/// </summary>
	IEnumerator TalkStart()
	{
		while(true)
		{
			yield return new WaitForSeconds(15f);

			if(!OnEarning && GameVar.CURRENT_FLOOR == 1)
			{
				switch(talk_index)
				{
				case 1:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "꼭 성공하고 말거야.. 이렇게 살 순 없어..";
					talk_index ++;
					break;
					
				case 2:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "흙수저는 대물림이 아니라는 걸 보여주겠어!";
					talk_index ++;
					break;
					
				case 3:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "차근차근 돈을 모아보자..";
					talk_index ++;
					break;
					
				case 4:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "아프니까 청춘? 웃기지말라고해!";
					talk_index ++;
					break;
					
				case 5:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "오층짜리 건물의 주인이 되어보자!";
					talk_index ++;
					break;
					
				case 6:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "괜히 철학과 나왔나.. 모든게 선해보이네..";
					talk_index ++;
					break;
					
				case 7:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "병신년은 갔으니, 좋은분이 올거야..";
					talk_index ++;
					break;
					
				case 8:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "지긋지긋한 가난에서 벗어나 주겠어.";
					talk_index ++;
					break;
					
				case 9:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "근데 난 왜 하루종일 앉아만 있는거지? 응?";
					talk_index ++;
					break;
					
				case 10:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "저기여~ 당신 이름은 뭐에요?";
					talk_index ++;
					break;
					
				case 11:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "혹시 이 게임 제작자가 만든 다른게임 해봤어? 다 재밌던데ㅋㅋ";
					talk_index ++;
					break;
					
				case 12:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "돈벌기에 들어가서 어서 돈벌어!! 롸잇나우!";
					talk_index ++;
					break;
					
				case 13:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "하루종일 집->일->집->일.. 피곤하다..";
					talk_index ++;
					break;
					
				case 14:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "마음같아선 번돈으로 해외여행 가고싶지만...안되. 건물주가 돼자.";
					talk_index ++;
					break;
					
				case 15:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "시골에 계신 엄마 아빠 본지 오래됏네ㅜㅜ";
					talk_index ++;
					break;
					
				case 16:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "꼭 갓물주가 되어서 상경할게요! 부모님! 사랑해요!";
					talk_index ++;
					break;
					
				case 17:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "부동산 아줌마는 성격이 좀 더티하신듯.";
					talk_index ++;
					break;
					
				case 18:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "이 시대의 취준생들이여. 힘네라. 나도 열심히 산단다!";
					talk_index ++;
					break;
					
				case 19:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "게임에서 부자되는것도 괜찮지 않니?";
					talk_index ++;
					break;
					
				case 20:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "난 키도 작고 얼굴도 이래생겼지만, 자신감은 충분해.";
					talk_index ++;
					break;
					
				case 21:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "대한 백수들이여, 날 보고 용기를 가져라.";
					talk_index ++;
					break;
					
				case 22:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "코파고 싶은데, 너가 보고있어서 못파겠어. 게임끄면 파야지ㅋ";
					talk_index ++;
					break;
					
				case 23:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "게임꺼도 난 여기 이방에 살아있어..";
					talk_index ++;
					break;
					
				case 24:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "날 가여워 여겨서, 꼭 건물주가 되게 해줘!";
					talk_index ++;
					break;
					
				case 25:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "터치하기 너무 힘들면, 잠깐 체조를 하고와.";
					talk_index ++;
					break;
					
				case 26:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "30초반에 꼭 결혼해야지. 결혼하려면 돈!";
					talk_index ++;
					break;
					
				case 27:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "갓물주가 되어서 떵떵거리고 싶어!";
					talk_index ++;
					break;
					
				case 28:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "우병소가 소우리를 탈출했어! 꼭 잡아넣을거야";
					talk_index ++;
					break;
					
				case 29:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "옆집 철수는 참 리더감이야~";
					talk_index ++;
					break;
					
				case 30:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "옆집사는 재명이는 꼭 나쁜놈들 작살내줄것 같애ㅋㅋ";
					talk_index ++;
					break;
					
				case 31:
					TalkBox.SetActive(true);
					TalkBox.transform.FindChild("txt").gameObject.GetComponent<Text>().text = "조물주위의 갓물주가 되어 주겠음요.";
					talk_index = 1;
					break;
				}
			}
		}
	}
	

	
	/// <summary>
	/// Shortens an amount to its leading digits plus a Korean unit, chosen by digit count. With 5
	/// to 8 digits it drops the last four and adds 만; with 9 to 12 it drops eight (억), with 13 to
	/// 16 twelve (조), and with 17 or more sixteen (경). Later tests overwrite earlier ones and the
	/// rest is cut, not rounded: 1,759,999 gives "175만" and 500,000,000,000 gives "5000억". Fewer
	/// than five digits gives an empty string.
	/// </summary>
	string Literal(long m)
	{
		string returnS = string.Empty;

		if(m.ToString("##").Length >= 5)
		{
			returnS = m.ToString("##").Substring(0, m.ToString("##").Length - 4) + "만";
		}
		
		if(m.ToString("##").Length >= 9)
		{
			returnS = m.ToString("##").Substring(0, m.ToString("##").Length - 8) + "억";
		}
		
		if(m.ToString("##").Length >= 13)
		{
			returnS = m.ToString("##").Substring(0, m.ToString("##").Length - 12) + "조";
		}
		
		if(m.ToString("##").Length >= 17)
		{
			returnS = m.ToString("##").Substring(0, m.ToString("##").Length - 16) + "경";
		}
		
		return returnS;
	}
	
	/// <summary>
	/// Ties app background and foreground to ending and starting the analytics plugin's session.
	/// </summary>
	void OnApplicationPause(bool pauseStatus)
	{
		if (pauseStatus)
    	{
    	    Debug.Log("go to Background");
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();
    	}
    	else
    	{
    	    Debug.Log("go to Foreground");
			IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();
    	}
	}
	
	/// <summary>
	/// Shows the message only if the popup is not already open; otherwise both the sound and the
	/// message are dropped. AlertSuccess does the same with the success sound.
	/// </summary>
	void Alert(string s)
	{
		if(!MomentMessagePopObj.activeSelf)
		{
			SoundManager.GetInstance.PlaySound("not_money", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", s);
		}
	}
	
	void AlertSuccess(string s)
	{
		if(!MomentMessagePopObj.activeSelf)
		{
			SoundManager.GetInstance.PlaySound("clear", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", s);
		}
	}
	
	DateTime end_time;
	// The one pattern that the "end_time" stamp is written and read in.
	const string end_time_format = "MM/dd/yyyy h:mm:ss tt";
	/// <summary>
	/// Static, so it keeps its value across reloads of this scene within one run of the app.
	/// </summary>
	static bool rewardChecked;
    IEnumerator CheckNoneConectingTimeReward()
    {
        yield return new WaitForSeconds(0.25f);
        // Reads the stamp in the same pattern and culture that write it below. A missing key (a
        // first launch) reads as now, in that same pattern.
        end_time = DateTime.ParseExact(PlayerPrefs.GetString("end_time", DateTime.Now.ToString(end_time_format)), end_time_format, CultureInfo.CurrentCulture);
        // TimeSpan.ToString gives "[d.]hh:mm:ss.fffffff", so words[0] holds the hours, with a day
        // prefix once a day or more has passed.
        string gap = (DateTime.Now - end_time).ToString();
        string[] words = gap.Split(new char[] { ':' });
        
        if(AndroidManager.Instance.NetWorkAutoTime == true)
        {
			// Longer than two characters means a day prefix, which pays Money/200. For 5 h 30 m,
			// words[0] is "05", which pays Money/300, so 3,000,000 earns 10,000. Under an hour
			// ("00") pays the same Money/350 as one to four hours.
			if(words[0].Length > 2)
			{
	            SoundManager.GetInstance.PlaySound("clear", false);
	            MomentMessagePopObj.SetActive(true);
	            MomentMessagePopObj.SendMessage("SetText", "비접속 보상 " + string.Format("{0}", (GameVar.Money/200).ToString("n0")) + "원");
	            GameVar.Money = GameVar.Money + GameVar.Money/200;
			}
			else
			{
				if(int.Parse(words[0]) >= 10)
				{
		            SoundManager.GetInstance.PlaySound("clear", false);
		            MomentMessagePopObj.SetActive(true);
		            MomentMessagePopObj.SendMessage("SetText", "비접속 보상 " + string.Format("{0}", (GameVar.Money/250).ToString("n0")) + "원");
		            GameVar.Money = GameVar.Money + GameVar.Money/250;
				}
				else if(int.Parse(words[0]) >= 5)
				{
		            SoundManager.GetInstance.PlaySound("clear", false);
		            MomentMessagePopObj.SetActive(true);
		            MomentMessagePopObj.SendMessage("SetText", "비접속 보상 " + string.Format("{0}", (GameVar.Money/300).ToString("n0")) + "원");
		            GameVar.Money = GameVar.Money + GameVar.Money/300;
				}
				else if(int.Parse(words[0]) >= 1)
				{
		            SoundManager.GetInstance.PlaySound("clear", false);
		            MomentMessagePopObj.SetActive(true);
		            MomentMessagePopObj.SendMessage("SetText", "비접속 보상 " + string.Format("{0}", (GameVar.Money/350).ToString("n0")) + "원");
		            GameVar.Money = GameVar.Money + GameVar.Money/350;
				}
				else
				{
		            SoundManager.GetInstance.PlaySound("clear", false);
		            MomentMessagePopObj.SetActive(true);
		            MomentMessagePopObj.SendMessage("SetText", "비접속 보상 " + string.Format("{0}", (GameVar.Money/350).ToString("n0")) + "원");
		            GameVar.Money = GameVar.Money + GameVar.Money/350;
				}
			}
            // The stamp is rewritten right after the check, so the next launch measures its gap
            // from this moment.
            PlayerPrefs.SetString("end_time", DateTime.Now.ToString(end_time_format));
        }
        else
        {
            // This path is used when AndroidManager.Instance.NetWorkAutoTime is false. It pays a
            // flat Money/1000 for one hour or more; a day prefix, as in "1.05", counts as more.
            if(words[0].Length > 2 || int.Parse(words[0]) >= 1)
            {
	            SoundManager.GetInstance.PlaySound("clear", false);
	            MomentMessagePopObj.SetActive(true);
	            MomentMessagePopObj.SendMessage("SetText", "비접속 보상 " + string.Format("{0}", (GameVar.Money/1000).ToString("n0")) + "원");
	            GameVar.Money = GameVar.Money + GameVar.Money/1000;
            }
            // With under an hour away nothing is paid, but the stamp still moves to now.
            PlayerPrefs.SetString("end_time", DateTime.Now.ToString(end_time_format));
        }
    }


}
