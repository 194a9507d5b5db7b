/*
 * Shows a shop list of five tenant furnishings, each with a fixed price, and sells each one once.
 * Each time the panel is enabled, RefreshInfo redraws the item names, the prices in Korean number
 * units, and a bought or buy label taken from GameVar ownership flags. Each btn method checks
 * ownership, then the floor count, then GameVar.Money. On success it deducts the price, sets the
 * flag, calls PlaceManager.SetLeaseRoom, redraws and saves. Feedback goes through one shared popup
 * that ignores new messages while it is already showing.
 */
using UnityEngine;
using UnityEngine.UI;

public class CtrPlaceScroll : MonoBehaviour
{
	/// <summary>
	/// Found by the "place_manager" tag in Start; only the purchase handlers use it.
	/// </summary>
	private PlaceManager aPlaceManager;
	public GameObject MomentMessagePopObj;
	public Text content_txt01, content_txt02, content_txt03, content_txt04, content_txt05;
	public Text price_txt01, price_txt02, price_txt03, price_txt04, price_txt05;
	public Text button_txt01, button_txt02, button_txt03, button_txt04, button_txt05;

	/// <summary>
	/// Prices in the same units as GameVar.Money; price01 to price05 pair with btn01 to btn05 and
	/// with the matching text fields.
	/// </summary>
	long price01 = 10000000000;
	long price02 = 30000000000;
	long price03 = 300000000000;
	long price04 = 20000000000000;
	long price05 = 50000000000000;
	
	// Use this for initialization
	void Start ()
	{
		aPlaceManager = GameObject.FindGameObjectWithTag ("place_manager").GetComponent<PlaceManager> ();
	}

	/// <summary>
	/// RefreshInfo touches only GameVar and the text fields, so it works even when OnEnable runs
	/// before Start on the first activation.
	/// </summary>
	void OnEnable ()
	{
		RefreshInfo ();
	}

	void RefreshInfo ()
	{
		content_txt01.text = "2층 세입자를 위한 풀옵션 세트";
		content_txt02.text = "3층 세입자를 위한 풀옵션 세트";
		content_txt03.text = "2층 세입자를 위한 TV";
		content_txt04.text = "4층 세입자를 위한 풀옵션 세트";
		content_txt05.text = "5층 세입자를 위한 풀옵션 세트";

		price_txt01.text = Literal(price01);
		price_txt02.text = Literal(price02);
		price_txt03.text = Literal(price03);
		price_txt04.text = Literal(price04);
		price_txt05.text = Literal(price05);

		// Each row shows the purchase complete label when its GameVar flag is set and the buy
		// label otherwise; the same pattern repeats for all five rows.
		if (GameVar.FLOOR2_FULL) {
			button_txt01.text = "구매완료";
		} else {
			button_txt01.text = "구매";
			
		}

		if (GameVar.FLOOR3_FULL) {
			button_txt02.text = "구매완료";
		} else {
			button_txt02.text = "구매";
			
		}

		if (GameVar.FLOOR2_TV) {
			button_txt03.text = "구매완료";
		} else {
			button_txt03.text = "구매";
			
		}

		if (GameVar.FLOOR4_FULL) {
			button_txt04.text = "구매완료";
		} else {
			button_txt04.text = "구매";
			
		}

		if (GameVar.FLOOR5_FULL) {
			button_txt05.text = "구매완료";
		} else {
			button_txt05.text = "구매";
			
		}
	}

	/// <summary>
	/// An owned item returns silently with no popup. The floor check comes before the money check,
	/// so a player below floor 2 sees the floor message even when short of money.
	/// </summary>
	public void btn01 ()
	{
		if (GameVar.FLOOR2_FULL) {
			return;
		}

		if (GameVar.FLOOR < 2) {
			Alert ("2층 증축후에 구매가능합니다.");
			return;
		}

		if (GameVar.Money >= price01) {
			GameVar.Money -= price01;
			AlertSuccess ("구매완료");
			// The flag is set before RefreshInfo so the button redraws as bought, and before Save
			// so it is stored together with the reduced money.
			GameVar.FLOOR2_FULL = true;
			aPlaceManager.SetLeaseRoom ();
			RefreshInfo ();
			GameVar.Save ();
		} else {
			Alert ("꼬르륵.. 돈이 없어요!");
		}
	}

	public void btn02 ()
	{
		if (GameVar.FLOOR3_FULL) {
			return;
		}
		
		if (GameVar.FLOOR < 3) {
			Alert ("3층 증축후에 구매가능합니다.");
			return;
		}

		if (GameVar.Money >= price02) {
			GameVar.Money -= price02;
			AlertSuccess ("구매완료");
			GameVar.FLOOR3_FULL = true;
			aPlaceManager.SetLeaseRoom ();
			RefreshInfo ();
			GameVar.Save ();
		} else {
			Alert ("꼬르륵.. 돈이 없어요!");
		}
	}

	public void btn03 ()
	{
		// Uses the same floor 2 gate as btn01 but its own FLOOR2_TV flag, so both floor 2 items
		// can be owned.
		if (GameVar.FLOOR2_TV) {
			return;
		}

		if (GameVar.FLOOR < 2) {
			Alert ("2층 증축후에 구매가능합니다.");
			return;
		}
		
		if (GameVar.Money >= price03) {
			GameVar.Money -= price03;
			GameVar.FLOOR2_TV = true;
			AlertSuccess ("구매완료");
			aPlaceManager.SetLeaseRoom ();
			RefreshInfo ();
			GameVar.Save ();
		} else {
			Alert ("꼬르륵.. 돈이 없어요!");
		}
	}

	public void btn04 ()
	{
		if (GameVar.FLOOR4_FULL) {
			return;
		}

		if (GameVar.FLOOR < 4) {
			Alert ("4층 증축후에 구매가능합니다.");
			return;
		}
		
		if (GameVar.Money >= price04) {
			GameVar.Money -= price04;
			AlertSuccess ("구매완료");
			GameVar.FLOOR4_FULL = true;
			aPlaceManager.SetLeaseRoom ();
			RefreshInfo ();
			GameVar.Save ();
		} else {
			Alert ("꼬르륵.. 돈이 없어요!");
		}
	}

	public void btn05 ()
	{
		if (GameVar.FLOOR5_FULL) {
			return;
		}

		if (GameVar.FLOOR < 5) {
			Alert ("5층 증축후에 구매가능합니다.");
			return;
		}
		
		if (GameVar.Money >= price05) {
			GameVar.Money -= price05;
			AlertSuccess ("구매완료");
			GameVar.FLOOR5_FULL = true;
			aPlaceManager.SetLeaseRoom ();
			RefreshInfo ();
			GameVar.Save ();
		} else {
			Alert ("꼬르륵.. 돈이 없어요!");
		}
	}

	void AlertSuccess (string s)
	{
		// If the popup is already open, the message and its sound are dropped, but a purchase
		// calling this has already gone through.
		if (!MomentMessagePopObj.activeSelf) {
			SoundManager.GetInstance.PlaySound ("clear", false);
			MomentMessagePopObj.SetActive (true);
			MomentMessagePopObj.SendMessage ("SetText", s);
		}
	}

	void Alert (string s)
	{
		if (!MomentMessagePopObj.activeSelf) {
			SoundManager.GetInstance.PlaySound ("not_money", false);
			MomentMessagePopObj.SetActive (true);
			MomentMessagePopObj.SendMessage ("SetText", s);
		}
	}

	/// <summary>
	/// Cuts a number to its largest Korean unit, where 만 is 10^4, 억 10^8, 조 10^12 and 경 10^16. Each
	/// later test overwrites the earlier result, and lower digits are dropped. For example, price01
	/// = 10000000000 has 11 digits and becomes "100" plus 억, while 20000000000000 has 14 digits and
	/// becomes "20" plus 조. Values under 10000, including 0, which "##" renders as an empty string,
	/// return an empty string.
	/// </summary>
	string Literal (long m)
	{
		string s = string.Empty;
		if (m.ToString ("##").Length >= 5) {
			s = m.ToString ("##").Substring (0, m.ToString ("##").Length - 4) + "만";
		}
		if (m.ToString ("##").Length >= 9) {
			s = m.ToString ("##").Substring (0, m.ToString ("##").Length - 8) + "억";
		}
		if (m.ToString ("##").Length >= 13) {
			s = m.ToString ("##").Substring (0, m.ToString ("##").Length - 12) + "조";
		}
		if (m.ToString ("##").Length >= 17) {
			s = m.ToString ("##").Substring (0, m.ToString ("##").Length - 16) + "경";
		}
		return s;
	}
	
}
