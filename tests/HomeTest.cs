/*
 * Drives the home screen: rent every 150 seconds, floors and the camera, mute, the leaderboard,
 * billing and ads, the coupon, outside links, milestone messages, the house built from a save, the
 * outfit and the back key. Besides shown objects and texts, the tests read the captured console
 * output, where calls such as Application.OpenURL print lines like "open url: ...". They also read
 * the Host's quit flag and error list.
 */
using GooglePlayGames;
using IgaworksUnityAOS;
using UnityEngine;
using Xunit;

public class HomeTest : Play {
	/// <summary>
	/// Counts whole lines in the output by how much the split shrinks once each "line\n" is
	/// removed. For example, "a\nb\na\n" splits into 4 pieces and the remaining "b\n" into 2, so
	/// the count is 2.
	/// </summary>
	int Count(string line) { return output.ToString().Split('\n').Length - output.ToString().Replace(line + "\n", "").Split('\n').Length; }

	[Fact]
	public void RentIsAskedEvery150SecondsAndPaid() {
		BootPlayed("Money=300000");
		// There is no rent popup at 149 s, and it is up by 150.1 s.
		Do("wait 149");
		Assert.False(Shown("GivePop"));
		Do("wait 1.1");
		Assert.Equal("오늘은 월세 납부일입니다.\n20만원을 지불하세요.", Text("GivePop/txt"));
		Assert.True(GameVar.GIVEPOP);
		long before = GameVar.Money;
		Do("TouchManager give_yes");
		// Paying takes 200000, and the new balance is saved at once.
		Assert.Equal(before - 200000, GameVar.Money);
		Assert.Equal("월세 납부!", Message());
		Assert.False(Shown("GivePop"));
		Assert.Equal((before - 200000).ToString(), Saved()["Money"]);
	}

	[Fact]
	public void RentThatCannotBePaidIsRefusedAndDeclinedRentAddsAMonthOfArrears() {
		BootPlayed("FLOOR=1", "mission01=1", "WALSE_DELAY_NUM=1");
		// One month in arrears at floor 1's rent of 1700000.
		Assert.Equal("월세 연체 1,700,000원", Text("delay_txt"));
		Do("wait 150.1", "TouchManager give_yes");
		Assert.Equal("자금이 모자랍니다!", Message());
		Assert.True(Shown("GivePop"));
		Do("TouchManager give_no");
		Assert.Equal("월세가 연체 되었습니다!", Message());
		// Declining adds a month, so 2 × 1700000 = 3400000 and the saved count becomes 2.
		Assert.Equal("월세 연체 3,400,000원", Text("delay_txt"));
		Assert.False(Shown("GivePop"));
		Assert.Equal("2", Saved()["WALSE_DELAY_NUM"]);
	}

	[Fact]
	public void TheFloorButtonsChangeTheFloorAndMoveTheCameraWithinTheBuilding() {
		BootPlayed("FLOOR=3", "MYHOME=1", "mission03=1", "mission06=1");
		Assert.True(Shown("floor_obj"));
		// Floors start at 1F. After a second of movement on 2F, the camera sits near y 687.
		Do("UIManager up", "wait 1");
		Assert.Equal("2F", Text("floor_txt"));
		Assert.InRange(Obj("bg_camera").transform.position.y, 677f, 697f);
		// The first up reaches 3F, and the second is refused as the top floor.
		Do("UIManager up", "UIManager up");
		Assert.Equal("꼭대기 층입니다.", Message());
		Assert.Equal(3, GameVar.CURRENT_FLOOR);
		// Two downs and two seconds bring the camera back near y 0.
		Do("UIManager down", "UIManager down", "wait 2");
		Assert.Equal("1F", Text("floor_txt"));
		Assert.InRange(Obj("bg_camera").transform.position.y, -20f, 0f);
		Do("UIManager down");
		Assert.Equal("1층입니다.", Message());
	}

	[Fact]
	public void TheFloorButtonIsHiddenInTheBasement() {
		BootPlayed();
		Assert.False(Shown("floor_obj"));
	}

	[Fact]
	public void MuteTogglesTheVolumeAndTheSprite() {
		BootPlayed();
		Do("UIManager Sound");
		// Mute sets AudioListener.volume to 0, and the next press puts it back to 1.
		Assert.Equal(0f, AudioListener.volume);
		Assert.Equal("mute_x_button", Part<tk2dSprite>("mute_img").spriteName);
		Do("UIManager Sound");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Equal("mute_button", Part<tk2dSprite>("mute_img").spriteName);
	}

	/// <summary>
	/// Money drops its last eight digits. 2345678901 reports 23, while 12345678 leaves 0 and no
	/// money score is reported. Floor 2 is reported either way.
	/// </summary>
	[Theory]
	[InlineData(2345678901, 23L)]
	[InlineData(12345678, null)]
	public void TheLeaderboardGetsMoneyWithoutItsLastEightDigitsAndTheFloor(long money, long? reported) {
		BootPlayed("Money=" + money, "FLOOR=2", "mission04=1", "mission01=1");
		PlayGamesPlatform games = (PlayGamesPlatform)Social.Active;
		// Cleared so that only the scores from the Rank press are checked.
		games.scores.Clear();
		Do("UIManager Rank");
		Assert.True(Social.localUser.authenticated);
		Assert.Equal(2, games.scores["LEADERBOARD_FLOOR_ID"]);
		Assert.Equal(reported, games.scores.ContainsKey("LEADERBOARD_MONEY_ID") ? games.scores["LEADERBOARD_MONEY_ID"] : (long?)null);
		Assert.Contains("leaderboard LEADERBOARD_FLOOR_ID: 2", output.ToString());
	}

	[Fact]
	public void RemovingAdsAsksBillingWhichAnswersUnpaidSoAdsStay() {
		BootPlayed();
		// Billing answers product_03 unpaid, so NO_ADS stays off and the back key still shows the
		// interstitial.
		Do("UIManager no_ads", "back");
		Assert.Contains("billing: product_03 not paid", output.ToString());
		Assert.False(GameVar.NO_ADS);
		Assert.Contains("ad: interstitial ADMOB_INTERSTITIAL_AD_UNIT_ID shown", output.ToString());
	}

	[Fact]
	public void TheCouponHintComesFirstThenTheDialogAndASuccessGivesTwoGoldBoosters() {
		BootPlayed();
		Do("UIManager cupon");
		Assert.Equal("페북에가면 자주 쿠폰을 줍니다. 페북을 자주 확인하세요~", Message());
		// The coupon dialog opens between 2.4 and 2.5 seconds after the hint.
		Do("wait 2.4");
		Assert.DoesNotContain("coupon: dialog opened", output.ToString());
		Do("wait 0.1");
		Assert.Contains("coupon: dialog opened", output.ToString());
		// Calls the success callback directly. The stock grows by 2 to 4 and is saved.
		IgaworksUnityPluginAOS.OnSendCouponSucceed("ok", 1, "item", 1);
		Assert.Equal("골드부스터 2개 지급!", Message());
		Assert.Equal(4, GameVar.GOLD_ITEM);
		Assert.Equal("4", Saved()["GOLD_ITEM"]);
	}

	[Fact]
	public void TheLinksOpenTheirAddresses() {
		BootPlayed();
		Do("UIManager fb", "back");
		// The trailing newline in the checks below makes each app URL match a whole line.
		foreach (string link in new[] { "link01", "link02", "link03", "link04", "link05", "link0101" }) Do("ExitPop " + link);
		Assert.Contains("open url: https://www.facebook.com/examplegamepage/", output.ToString());
		Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.app01&hl=ko", output.ToString());
		foreach (string app in new[] { "02", "03", "04" }) Assert.Contains("open url: https://play.google.com/store/apps/details?id=com.example.app" + app + "\n", output.ToString());
		// The app05 page is opened twice in all.
		Assert.Equal(2, Count("open url: https://play.google.com/store/apps/details?id=com.example.app05"));
	}

	[Fact]
	public void TheTreasureHintNamesTheTreasure() {
		BootPlayed();
		// Set after boot, so the hint reads the name at the press.
		GameVar.BOMUL_NAME = "골드스타";
		Do("UIManager bomul_sajang");
		Assert.Equal("골드스타가져오게. 시간이 얼마없네.", Message());
	}

	[Fact]
	public void AMilestoneMessageShowsOnceOnEnteringHome() {
		BootPlayed("FLOOR=2", "MYHOME=1", "mission03=1");
		Assert.Equal("2층을 증축하였습니다! '위층' 버튼을 눌러 올라가보세요!", Message());
		// mission04 marks the floor 2 message as shown, so the relaunch shows nothing.
		Assert.Equal("1", Saved()["mission04"]);
		Relaunch();
		Assert.Null(Message());
	}

	[Theory]
	[InlineData("FLOOR=1", "축하합니다. 1층 월세 건물로 이사왔습니다.")]
	[InlineData("MYHOME=1", "축하합니다. 매수하여 자기 집이 되었습니다!")]
	[InlineData("FLOOR2_MAN=1", "2층 세입자가 들어왔습니다!")]
	[InlineData("FLOOR=3", "3층을 증축하였습니다!")]
	[InlineData("FLOOR3_GIRL=1", "3층 세입자가 들어왔습니다!")]
	[InlineData("FLOOR=4", "4층을 증축하였습니다!")]
	[InlineData("FLOOR=5", "5층을 증축하였습니다!")]
	[InlineData("FLOOR4_MAN=1", "4층 세입자가 들어왔습니다!")]
	[InlineData("FLOOR5_MAN=1", "5층 세입자가 들어왔습니다!")]
	public void EachMilestoneHasItsMessage(string save, string message) {
		// Each save line alone brings its milestone message on entering home.
		BootPlayed(save);
		Assert.Equal(message, Message());
	}

	[Fact]
	public void TheHouseIsBuiltFromTheSave() {
		// FLOOR=1 shows the window and hides the basement. DESK, FLOOR2_FULL and WEDDING show
		// their objects, while FLOOR3_GIRL stays hidden here.
		BootPlayed("FLOOR=1", "mission01=1", "DESK=1", "PAINT=1", "FLOOR2_FULL=1", "FLOOR3_GIRL=1", "mission07=1", "WEDDING=1", "HEALTH=7");
		Assert.True(Shown("Window"));
		Assert.False(Shown("JihaObj"));
		Assert.True(Shown("DESK"));
		Assert.False(Shown("BED"));
		Assert.True(Shown("FULL_2TH"));
		Assert.True(Shown("DARLING"));
		Assert.False(Shown("FLOOR3_GIRL"));
		// PAINT=1 tints the room. Color32 converts each byte by dividing by 255, so 219 becomes
		// about 0.859.
		Assert.Equal((Color)new Color32(219, 216, 171, 255), Part<tk2dSprite>("img").color);
		Assert.Equal("1층건물 월세방\n월세 170만\n체력 7", Text("lease_info_txt"));
	}

	[Fact]
	public void AnOwnedHomeHasNoRentAndTheBasementShowsItsOwnLease() {
		BootPlayed("MYHOME=1", "mission03=1");
		Assert.Equal("우리집\n체력 5", Text("lease_info_txt"));
		// An owned home shows no arrears and asks no rent after 150.1 s.
		Assert.False(Shown("delay_txt"));
		Do("wait 150.1");
		Assert.False(Shown("GivePop"));
		// Booting again in the same test loads a basement save with the third-floor tenant.
		BootPlayed("FLOOR3_GIRL=1", "mission07=1");
		Assert.True(Shown("JihaObj"));
		Assert.True(Shown("FLOOR3_GIRL"));
		Assert.Equal("반지하 월세방\n월세 20만\n체력 5", Text("lease_info_txt"));
	}

	[Theory]
	[InlineData("", "01")]
	[InlineData("GABAL=1", "01_g")]
	[InlineData("JUNGJANG=1", "01_j")]
	[InlineData("GABAL=1\nJUNGJANG=1", "01_gj")]
	public void TheOutfitPicksThePlayersAnimation(string save, string clip) {
		BootPlayed(save.Split('\n'));
		Assert.Equal(clip, Part<tk2dSpriteAnimator>("me_animator").clip);
	}

	[Fact]
	public void TheBackKeyOpensTheExitPopupWithAnAdAndExitSavesAndQuits() {
		BootPlayed();
		Do("back");
		Assert.True(Shown("ExitPop"));
		Assert.True(Shown("Back"));
		// The back key shows one interstitial, and the second back press below adds none.
		Assert.Equal(1, Count("ad: interstitial ADMOB_INTERSTITIAL_AD_UNIT_ID shown"));
		Do("ExitPop no");
		Assert.False(Shown("ExitPop"));
		Assert.False(Shown("Back"));
		GameVar.Money = 123456;
		// Exit saves the money set just before and quits.
		Do("back", "GameManager Exit");
		Assert.True(Host.quit);
		Assert.Equal("123456", Saved()["Money"]);
		Assert.Equal(1, Count("ad: interstitial ADMOB_INTERSTITIAL_AD_UNIT_ID shown"));
	}

	[Fact]
	public void TheBackKeyWarnsWhileTheRentIsAskedAndShowsNoAdWithoutAds() {
		BootPlayed("NO_ADS=1");
		Do("back");
		Assert.True(Shown("ExitPop"));
		Do("ExitPop no", "wait 150.1", "back");
		// While the rent popup is up, back only warns and the exit popup stays closed.
		Assert.Equal("멤버의 요구를 들어주고, 종료하세요. 강제종료하시면 데이터를 손실할수 있습니다.", Message());
		Assert.False(Shown("ExitPop"));
		// With NO_ADS, no ad line is printed at all.
		Assert.DoesNotContain("ad:", output.ToString());
	}

	[Fact]
	public void TheInterstitialShowsOnceWhenLoaded() {
		BootPlayed();
		Do("wait 1");
		// A second after boot, the loaded interstitial has been shown exactly once.
		Assert.Equal(1, Count("ad: interstitial YOUR_INTERSTITIAL_AD_UNIT_ID shown"));
	}

	[Fact]
	public void GoingOutTakesTheArrearsToTheStreetAndBackReturnsHome() {
		BootPlayed("WALSE_DELAY_NUM=2");
		Do("TouchManager main_ui 4");
		// Two months of the basement rent of 200000 make the 400000 carried to the street.
		Assert.Equal(400000, GameVar.current_delay_price);
		Assert.True(Shown("CtrSteet"));
		Assert.False(Shown("TouchManager"));
		Do("CtrSteet back");
		Assert.True(Shown("TouchManager"));
		// The back key on the street also returns home.
		Do("TouchManager main_ui 4", "back");
		Assert.True(Shown("TouchManager"));
		// Debug.LogError adds to Host.errors, so none were logged.
		Assert.Empty(Host.errors);
	}
}
