/*
 * Handles screen buttons for floor selection, mute, leaderboard, purchase, coupons and notices. up
 * and down change GameVar.CURRENT_FLOOR at once and set a direction flag; LateUpdate then scrolls
 * the background camera toward that floor's height. Presses play sounds through SoundManager, and
 * several buttons do nothing while GameVar.OnSelectiong is set.
 */
using UnityEngine;
using System.Collections;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using LitJson;
using IgaworksUnityAOS;

public class UIManager : MonoBehaviour {

	public tk2dSprite mute_img;

	public GameObject MomentMessagePopObj;

	public tk2dCamera bg_camera;

	Transform c_t;

	Vector3 temp_pos;

	bool UP;
	bool DOWN;

	public TextMesh floor_txt;

	/// <summary>
	/// Camera y target per floor, indexed by CURRENT_FLOOR - 1, so floors 1 to 5 map to 0 through
	/// 2561.
	/// </summary>
	int[] floor_pos = {0,677,1297,1928,2561};

	void Start () {
		PlayGamesPlatform.Activate();

		c_t = bg_camera.transform;

		floor_txt.text = GameVar.CURRENT_FLOOR+"F";

		// 아이지에서 사용할 id본어이쓰
		IgaworksUnityPluginAOS.Common.setUserId(SystemInfo.deviceUniqueIdentifier);

		// 쿠폰 성공
		IgaworksUnityPluginAOS.OnSendCouponSucceed = mOnSendCouponSucceed;
		// 쿠폰 실패
		IgaworksUnityPluginAOS.OnSendCouponFailed = mOnSendCouponFailed;
	}

	void mOnSendCouponSucceed (string msg, int itemKey, string itemName, long quantity)
	{
		Alert("골드부스터 2개 지급!");
		SoundManager.GetInstance.PlaySound( "clear" );
		// Coupon success grants two gold items and saves at once.
		GameVar.GOLD_ITEM += 2;
		GameVar.Save ();
	}

	void mOnSendCouponFailed (string msg)
	{

	}

	public void up () {
		// Floors stay between 1 and GameVar.FLOOR; at either end only an alert shows.
		if ( GameVar.CURRENT_FLOOR < GameVar.FLOOR ) {
			SoundManager.GetInstance.PlaySound( "button" );
			UP = true;
			DOWN = false;
			GameVar.CURRENT_FLOOR++;
			floor_txt.text = GameVar.CURRENT_FLOOR+"F";
		} else {
			Alert("꼭대기 층입니다.");
		}
	}

	public void down () {
		if ( GameVar.CURRENT_FLOOR > 1 ) {
			SoundManager.GetInstance.PlaySound( "button" );
			UP = false;
			DOWN = true;
			GameVar.CURRENT_FLOOR--;
			floor_txt.text = GameVar.CURRENT_FLOOR+"F";
		} else {
			Alert("1층입니다.");
		}
	}

	void LateUpdate() {
		// The camera moves 1000 units per second until it passes the target y, so it stops within
		// one frame's step of it.
		if ( UP ) {
			if ( c_t.position.y < floor_pos[ GameVar.CURRENT_FLOOR - 1 ] ) {
				temp_pos.x = c_t.position.x;
				temp_pos.y = c_t.position.y + 1000f * Time.smoothDeltaTime;
				temp_pos.z = c_t.position.z;
				c_t.position = temp_pos; // 카메라 위로
			}
		}
		else if ( DOWN ) {
			if ( c_t.position.y > floor_pos[ GameVar.CURRENT_FLOOR - 1 ] ) {
				temp_pos.x = c_t.position.x;
				temp_pos.y = c_t.position.y - 1000f * Time.smoothDeltaTime;
				temp_pos.z = c_t.position.z;
				c_t.position = temp_pos; // 카메라 아래로
			}
		}
	}

	public void Sound () {
		if ( GameVar.OnSelectiong ) return;
		// Toggles between exactly 0 and 1; any other volume is left unchanged.
		if (AudioListener.volume == 0.0f) {
			mute_img.SetSprite("mute_button");
			AudioListener.volume = 1.0f;
		} else if (AudioListener.volume == 1.0f) {
			mute_img.SetSprite("mute_x_button");
			AudioListener.volume = 0.0f;
		}
	}

	public void Rank () {
		if ( GameVar.OnSelectiong ) return;
		SoundManager.GetInstance.PlaySound( "button" );
		// Authenticates first when needed; a failed sign-in skips the report and leaderboard.
		if (!Social.localUser.authenticated ) {
			Social.localUser.Authenticate ((bool success) => {
				if (success) {
					ReportScore();
					((PlayGamesPlatform) Social.Active).ShowLeaderboardUI();
				}
			});
		}
		else {
			ReportScore();
			((PlayGamesPlatform) Social.Active).ShowLeaderboardUI();
		}
	}

	public void no_ads () {
		if ( GameVar.OnSelectiong ) return;
		SoundManager.GetInstance.PlaySound( "button" );
		AndroidManager.Instance.Buy("product_03");
	}

	public void fb () {
		SoundManager.GetInstance.PlaySound( "button" );
		Application.OpenURL("https://www.facebook.com/examplegamepage/");
	}

	public void cupon () {
		SoundManager.GetInstance.PlaySound( "button" );
		StartCoroutine("cupon_show");
	}

	IEnumerator cupon_show () {
		Alert("페북에가면 자주 쿠폰을 줍니다. 페북을 자주 확인하세요~");
		yield return new WaitForSeconds(2.5f);
		IgaworksUnityPluginAOS.Coupon.showCouponDialog(true);
	}

	public void bomul_sajang () {
		if ( GameVar.OnSelectiong ) return;
		Alert( GameVar.BOMUL_NAME + "가져오게. 시간이 얼마없네.");
	}

	void ReportScore () {
		// Money of at least nine digits is reported with its last eight digits dropped, so
		// 123456789 gives 1; the upper bound keeps the reported value under 210000.
		if ( GameVar.Money.ToString("##").Length >= 9 && GameVar.Money < 21000000000000 ) {
			Social.ReportScore(int.Parse(GameVar.Money.ToString("##").Substring(0, GameVar.Money.ToString("##").Length -8)), "LEADERBOARD_MONEY_ID", (bool success_score) => {
				if (success_score) {}
			});
		}
		Social.ReportScore(GameVar.FLOOR, "LEADERBOARD_FLOOR_ID", (bool success_score) => {
			if (success_score) {}
		});
	}

	void Alert ( string s ) {
		// While the popup is already showing, a new message is dropped rather than queued.
		if ( !MomentMessagePopObj.activeSelf ) {
			SoundManager.GetInstance.PlaySound("not_money");
			MomentMessagePopObj.SetActive( true );
			MomentMessagePopObj.SendMessage ("SetText", s);
		}
	}
}
