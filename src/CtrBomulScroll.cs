/*
 * Drives a nine-row shop list backed by GameVar. Each time the object is enabled, RefreshInfo
 * writes fixed descriptions and labels each button either as bought or with the item's price from
 * GameVar.price01, shortened by Literal. A press calls btn with the row index. btn skips owned
 * items, charges Money when it covers the price, sets that item's flag, refreshes the rows, asks
 * PlaceManager to redraw the room and saves. The outcome is announced through a shared popup
 * object with a sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class CtrBomulScroll : MonoBehaviour {
	
	/// <summary>
	/// Shared message popup. While it is active, further alerts and their sounds are dropped.
	/// </summary>
	public GameObject MomentMessagePopObj;

	/// <summary>
	/// Looked up by tag in Start. btn depends on it, so Start must have run before a purchase.
	/// </summary>
	private PlaceManager aPlaceManager;

	public Text content_txt01;
	public Text content_txt02;
	public Text content_txt03;
	public Text content_txt04;
	public Text content_txt05;
	public Text content_txt06;
	public Text content_txt07;
	public Text content_txt08;
	public Text content_txt09;
	public Text button_txt01;
	public Text button_txt02;
	public Text button_txt03;
	public Text button_txt04;
	public Text button_txt05;
	public Text button_txt06;
	public Text button_txt07;
	public Text button_txt08;
	public Text button_txt09;

	void Start () 
	{
		aPlaceManager = GameObject.FindGameObjectWithTag("place_manager").GetComponent<PlaceManager>();
	}
	/// <summary>
	/// On first activation this runs before Start, which is fine because RefreshInfo touches only
	/// texts and GameVar.
	/// </summary>
	void OnEnable(){
		RefreshInfo();

	}

	/// <summary>
	/// Button k (field suffix 01 to 09) shows either the bought label or price01[k-1], depending on
	/// the flag btn sets for index k-1.
	/// </summary>
	void RefreshInfo(){
		content_txt01.text = "책상 - 책을 보려면 책상이 필요해..";
		content_txt02.text = "의자 - 의자가 인생을 바꾼다.";
		content_txt03.text = "침대 - 휴 이제 허리 아프지 않겠군.";
		content_txt04.text = "책 - 갓물주가 되려면 똑똑해야지.";
		content_txt05.text = "노트북 - 정보의 바다에 빠져보자!";
		content_txt06.text = "쇼파 - 점점 집이 좋아지네.";
		content_txt07.text = "장판 - ㅋㅋ양탄자까지 살줄이야.";
		content_txt08.text = "도배 - 집을 도배하여 색상을 상콤하게~";
		content_txt09.text = "냉장고 - 살림하는집은 필수~";

		if(GameVar.DESK){
			button_txt01.text = "구매완료";
		} else {
			button_txt01.text = Literal(GameVar.price01[0]);
		}

		if(GameVar.CHAIR){
			button_txt02.text = "구매완료";
		} else {
			button_txt02.text = Literal(GameVar.price01[1]);
		}

		if(GameVar.BED){
			button_txt03.text = "구매완료";
		} else {
			button_txt03.text = Literal(GameVar.price01[2]);
		}

		if(GameVar.BOOK){
			button_txt04.text = "구매완료";
		} else {
			button_txt04.text = Literal(GameVar.price01[3]);
		}

		if(GameVar.NOTEBOOK){
			button_txt05.text = "구매완료";
		} else {
			button_txt05.text = Literal(GameVar.price01[4]);
		}

		if(GameVar.SHOWFAR){
			button_txt06.text = "구매완료";
		} else {
			button_txt06.text = Literal(GameVar.price01[5]);
		}

		if(GameVar.MET){
			button_txt07.text = "구매완료";
		} else {
			button_txt07.text = Literal(GameVar.price01[6]);
		}

		if(GameVar.PAINT){
			button_txt08.text = "구매완료";
		} else {
			button_txt08.text = Literal(GameVar.price01[7]);
		}

		if(GameVar.REFRI){
			button_txt09.text = "구매완료";
		} else {
			button_txt09.text = Literal(GameVar.price01[8]);
		}

	}

	/// <summary>
	/// i must be 0 to 8, matching the positions in price01 and the flag order DESK, CHAIR, BED,
	/// BOOK, NOTEBOOK, SHOWFAR, MET, PAINT, REFRI.
	/// </summary>
	public void btn(int i){
		
		// An already-owned item returns silently, with no sound or message.
		if(i == 0 && GameVar.DESK){ return; }
		if(i == 1 && GameVar.CHAIR){ return; }
		if(i == 2 && GameVar.BED){ return; }
		if(i == 3 && GameVar.BOOK){ return; }
		if(i == 4 && GameVar.NOTEBOOK){ return; }
		if(i == 5 && GameVar.SHOWFAR){ return; }
		if(i == 6 && GameVar.MET){ return; }
		if(i == 7 && GameVar.PAINT){ return; }
		if(i == 8 && GameVar.REFRI){ return; }

		// A balance exactly equal to the price is enough. For example, Money 1000000 buys the desk
		// and leaves 0.
		if(GameVar.Money >= GameVar.price01[i] ){
			GameVar.Money -= GameVar.price01[i];
			AlertSuccess("구매완료");

			// Each still-unowned flag is assigned (i == k), so only index i's flag becomes true,
			// and flags already true are skipped.
			if(!GameVar.DESK){ GameVar.DESK = i == 0; }
			if(!GameVar.CHAIR){ GameVar.CHAIR = i == 1; }
			if(!GameVar.BED){ GameVar.BED = i == 2; }
			if(!GameVar.BOOK){ GameVar.BOOK = i == 3; }
			if(!GameVar.NOTEBOOK){ GameVar.NOTEBOOK = i == 4; }
			if(!GameVar.SHOWFAR){ GameVar.SHOWFAR = i == 5; }
			if(!GameVar.MET){ GameVar.MET = i == 6; }
			if(!GameVar.PAINT){ GameVar.PAINT = i == 7; }
			if(!GameVar.REFRI){ GameVar.REFRI = i == 8; }

			// Save runs last, so the lowered Money and the new flag are stored together.
			RefreshInfo();
			aPlaceManager.SetMyRoom();
			GameVar.Save();
		} else {
			Alert("꼬르륵.. 돈이 없어요!");
		}

	}

	/// <summary>
	/// Drops trailing digits in groups of four and appends the unit for the number dropped: 4 gives
	/// 만, 8 gives 억, 12 gives 조, and 16 gives 경. Digits are truncated, not rounded, so 1234567
	/// becomes "123만" and 10000000000000 becomes "10조". Values under 10000, including 0 (which "##"
	/// formats as empty), return an empty string.
	/// </summary>
	string Literal(long m){
		string result = string.Empty;

		if(m.ToString("##").Length >= 5)
		{
			result = m.ToString("##").Substring(0,(m.ToString("##").Length)-4) + "만";
		}
		// Each later check overwrites result, so the largest matching unit wins.
		if(m.ToString("##").Length >= 9)
		{
			result = m.ToString("##").Substring(0,(m.ToString("##").Length)-8) + "억";
		}
		if(m.ToString("##").Length >= 13)
		{
			result = m.ToString("##").Substring(0,(m.ToString("##").Length)-12) + "조";
		}
		if(m.ToString("##").Length >= 17)
		{
			result = m.ToString("##").Substring(0,(m.ToString("##").Length)-16) + "경";
		}
		return result;
	}

	/// <summary>
	/// Sends the text to the popup's components through SendMessage("SetText"). By default Unity
	/// logs an error when no component receives it.
	/// </summary>
	private void AlertSuccess(string s)
	{
		if(!MomentMessagePopObj.activeSelf){
			SoundManager.GetInstance.PlaySound("clear", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", s);
		}
	}
	private void Alert(string s)
	{
		if(!MomentMessagePopObj.activeSelf){
			SoundManager.GetInstance.PlaySound("not_money", false);
			MomentMessagePopObj.SetActive(true);
			MomentMessagePopObj.SendMessage("SetText", s);
		}
		
	}

}
