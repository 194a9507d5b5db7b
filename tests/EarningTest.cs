/*
 * Drives the earning screen through the Play base. Each test boots a save given as key=value lines
 * and feeds steps such as "TouchManager main_ui 1", "tap" or "wait 2.9". It then checks money,
 * texts, sprites, shown objects and saved values. A bare BootPlayed() starts with 100000 money and
 * a tap worth 70, and the sums below build on that. Prices, rates and unlock terms are fixed by
 * rows of numbers.
 */
using UnityEngine;
using Xunit;

public class EarningTest : Play {
	[Fact]
	public void ATapOnTheEarningScreenEarnsShowsTheAmountStepsTheSpriteAndThrowsACoin() {
		BootPlayed();
		Do("TouchManager main_ui 1", "tap");
		// One tap is worth 70, so 100000 becomes 100070.
		Assert.Equal(100070, GameVar.Money);
		Assert.Equal("+70", Text("TouchManager/EarnText"));
		Assert.Equal("bear01", Part<tk2dSprite>("Bear/img").spriteName);
		// Rigidbody2D.AddForce adds into force, so a nonzero sum of its parts shows the coin was
		// pushed.
		Assert.NotEqual(0f, Obj("Coin(Clone)").rigidbody2D.force.y + Obj("Coin(Clone)").rigidbody2D.force.x);
		Do("tap");
		Assert.Equal("bear02", Part<tk2dSprite>("Bear/img").spriteName);
		Do("TouchManager earning_out", "tap");
		// Two taps made 100140. The tap after earning_out adds nothing, since the screen has
		// closed.
		Assert.Equal(100140, GameVar.Money);
		Assert.False(Shown("EarningBG"));
	}

	[Fact]
	public void ATapEarnsNothingWhileAPanelIsOpen() {
		BootPlayed();
		Do("TouchManager main_ui 1", "TouchManager upgrade", "tap");
		// Money stays at the starting 100000 while the upgrade panel is open.
		Assert.Equal(100000, GameVar.Money);
	}

	[Fact]
	public void EveryThirdTapOfTheBearShowsTheNextFinishedPieceAndTheFifthStartsOver() {
		BootPlayed();
		Do("TouchManager main_ui 1");
		// The pieces change on taps 3, 6, 9, 12 and 15, and the fifth change wraps back to 01.
		// Four taps are past the first change, 13 past the fourth and 16 past the fifth.
		for (int i = 0; i < 4; i++) Do("tap");
		Assert.True(Shown("Bear/01"));
		for (int i = 0; i < 9; i++) Do("tap");
		Assert.True(Shown("Bear/04"));
		Do("tap", "tap", "tap");
		Assert.True(Shown("Bear/01"));
		Assert.False(Shown("Bear/04"));
	}

	/// <summary>
	/// Each row unlocks one more job. With jobs at levels 2 to 6, a tap adds level times rate for
	/// every unlocked job, so the second row gives 2×70 + 3×500 = 1640. Only the highest job's
	/// sprite is checked.
	/// </summary>
	[Theory]
	[InlineData("", 2 * 70, "Bear/img", "bear01")]
	[InlineData("TONGRO_02=1", 2 * 70 + 3 * 500, "Kok/img", "kok01")]
	[InlineData("TONGRO_02=1\nTONGRO_03=1", 2 * 70 + 3 * 500 + 4 * 5000, "Drive/img", "drive01")]
	[InlineData("TONGRO_02=1\nTONGRO_03=1\nTONGRO_04=1", 2 * 70 + 3 * 500 + 4 * 5000 + 5 * 30000, "Company/img", "company01")]
	[InlineData("TONGRO_02=1\nTONGRO_03=1\nTONGRO_04=1\nTONGRO_05=1", 2 * 70 + 3 * 500 + 4 * 5000 + 5 * 30000 + 6 * 300000, "Sajang/img", "sajang01")]
	public void ATapSumsEveryUnlockedJobAndWorksTheHighest(string jobs, long amount, string sprite, string frame) {
		// The save text is split on newlines into one key=value line each.
		BootPlayed(("PVC01_LEVEL=2\nPVC02_LEVEL=3\nPVC03_LEVEL=4\nPVC04_LEVEL=5\nPVC05_LEVEL=6\n" + jobs).Split('\n'));
		Do("TouchManager main_ui 1", "tap");
		Assert.Equal(100000 + amount, GameVar.Money);
		Assert.Equal(frame, Part<tk2dSprite>(sprite).spriteName);
		Assert.True(Shown(sprite));
	}

	[Fact]
	public void IdleIncomeComesEveryFourSecondsLessAPartForEachAutoLevelOnOrOffTheEarningScreen() {
		// At AUTO_LEVEL 21, idle pay of 70 lands between 2.9 and 3.1 seconds after boot.
		BootPlayed("AUTO_LEVEL=21");
		Do("wait 2.9");
		Assert.Equal(100000, GameVar.Money);
		Do("wait 0.2");
		Assert.Equal(100070, GameVar.Money);
		// The next payment comes on the earning screen too, taking 100070 to 100140.
		Do("TouchManager main_ui 1", "wait 3");
		Assert.Equal(100140, GameVar.Money);
	}

	[Fact]
	public void ABoosterMultipliesTapsByTenForTenSecondsAndKeepsThePlayerOnTheEarningScreen() {
		BootPlayed();
		Do("TouchManager main_ui 1", "TouchManager booster", "tap");
		// Ten times the tap of 70 gives 700, and the normal booster stock drops to 2.
		Assert.Equal(100700, GameVar.Money);
		Assert.Equal(2, GameVar.ITEM);
		Assert.Equal("x10", Text("StarGroup/besu"));
		Do("TouchManager earning_out");
		Assert.Equal("부스터 사용중에는 나갈수 없습니다.", Message());
		Assert.True(Shown("EarningBG"));
		// After ten seconds the booster ends: the star group hides, the stock reads X 2 and a tap
		// is back to 70.
		Do("wait 10");
		Assert.False(Shown("StarGroup"));
		Assert.Equal("X 2", Text("ItemNumText"));
		long before = GameVar.Money;
		Do("tap");
		Assert.Equal(before + 70, GameVar.Money);
		// A second booster is still on at 9.5 s and off by 10.1 s.
		Do("TouchManager booster", "wait 9.5");
		Assert.True(GameVar.BOOSTER_TIME);
		Do("wait 0.6");
		Assert.False(GameVar.BOOSTER_TIME);
	}

	[Fact]
	public void AGoldBoosterMultipliesByAHundredAndAnEmptyStockIsRefused() {
		// GOLD_ITEM=1 with ITEM=0 lets the gold booster run once while the normal one is refused.
		BootPlayed("GOLD_ITEM=1", "ITEM=0");
		Do("TouchManager main_ui 1", "TouchManager booster");
		Assert.Equal("부스터가 없습니다.", Message());
		Do("TouchManager booster_gold", "tap");
		// One tap of 70 times 100 is 7000, so 100000 becomes 107000 and the gold stock falls to 0.
		Assert.Equal(107000, GameVar.Money);
		Assert.Equal(0, GameVar.GOLD_ITEM);
		Assert.Equal("x100", Text("StarGroup/besu"));
		Do("wait 10", "TouchManager booster_gold");
		Assert.Equal("부스터가 없습니다.", Message());
	}

	[Fact]
	public void AnUpgradeRaisesTheLevelForItsPrice() {
		BootPlayed();
		// upgrade01 takes PVC01 from 1 to 2 for 3000, and upgrade00 takes AUTO from 1 to 2 for
		// 50000. The next PVC01 price reads 6,000, which is level 2 times 3000.
		Do("TouchManager upgrade", "CtrUpgradeScroll upgrade01", "CtrUpgradeScroll upgrade00");
		Assert.Equal(2, GameVar.PVC01_LEVEL);
		Assert.Equal(2, GameVar.AUTO_LEVEL);
		Assert.Equal(100000 - 3000 - 50000, GameVar.Money);
		Assert.Equal("눈알붙히기 2Lv", Text("UpgradeScroll/pvc01_name_txt"));
		Assert.Equal("6,000원", Text("UpgradeScroll/pvc01_upgrade_txt"));
	}

	/// <summary>
	/// The price is the level times a band that changes with the level. AUTO gives 19×50000 =
	/// 950000 but 20×1000000 and 40×10000000. PVC01 gives 30×9000 and 100×40000, and PVC05 gives
	/// 100×65000000.
	/// </summary>
	[Theory]
	[InlineData("AUTO_LEVEL=19", "upgrade00", 950000)]
	[InlineData("AUTO_LEVEL=20", "upgrade00", 20000000)]
	[InlineData("AUTO_LEVEL=40", "upgrade00", 400000000)]
	[InlineData("PVC01_LEVEL=30", "upgrade01", 270000)]
	[InlineData("PVC01_LEVEL=100", "upgrade01", 4000000)]
	[InlineData("PVC05_LEVEL=100\nTONGRO_02=1\nTONGRO_03=1\nTONGRO_04=1\nTONGRO_05=1", "upgrade05", 6500000000)]
	public void ThePriceIsTheLevelTimesItsBand(string level, string button, long price) {
		// A balance of 100000000000 covers every price in the rows.
		BootPlayed(("Money=100000000000\n" + level).Split('\n'));
		Do("TouchManager upgrade", "CtrUpgradeScroll " + button);
		Assert.Equal(100000000000 - price, GameVar.Money);
	}

	[Fact]
	public void UpgradesStopAtTheAutoCapIgnoreLockedJobsAndNeedTheMoney() {
		// AUTO_LEVEL 75 is at the cap, and 1000 money is short of the PVC01 price.
		BootPlayed("AUTO_LEVEL=75", "Money=1000");
		Do("TouchManager upgrade", "CtrUpgradeScroll upgrade00");
		Assert.Equal("자동터치 업그레이드 한계입니다.", Message());
		Do("CtrUpgradeScroll upgrade02");
		// A locked job's upgrade shows no message at all.
		Assert.Null(Message());
		Do("CtrUpgradeScroll upgrade01");
		Assert.Equal("잔고 바닥!!", Message());
		// The refusals leave both the money and the AUTO level as they were.
		Assert.Equal(1000, GameVar.Money);
		Assert.Equal(75, GameVar.AUTO_LEVEL);
	}

	[Fact]
	public void AJobUnlocksWhenHealthLevelAndMoneyAreThere() {
		// Health 100, PVC01 level 50 and 200000000 money meet the first job's terms, and unlocking
		// costs 100000000.
		BootPlayed("Money=200000000", "PVC01_LEVEL=50", "HEALTH=100");
		Do("EarningManager pvc02");
		Assert.StartsWith("*노가다*", Text("GrimPop/expl_txt"));
		Do("GrimPop yes");
		Assert.True(GameVar.TONGRO_02);
		Assert.Equal(100000000, GameVar.Money);
		Assert.False(Shown("GrimPop"));
		Assert.True(Shown("Kok"));
		Assert.False(Shown("Bear"));
		Assert.False(Shown("PVC02"));
		Assert.Equal("1", Saved()["TONGRO_02"]);
	}

	/// <summary>
	/// Each row misses one term by one: health 99 or 199, a level one below its mark, or money of
	/// 99999999 against the price of 100000000.
	/// </summary>
	[Theory]
	[InlineData("pvc02", "HEALTH=99\nPVC01_LEVEL=50", "체력이 모자랍니다! 길거리 헬스장에서 키우고 오세요!")]
	[InlineData("pvc02", "HEALTH=100\nPVC01_LEVEL=49", "눈알붙히기 레벨이 50이상되어야 진출 가능합니다.")]
	[InlineData("pvc02", "HEALTH=100\nPVC01_LEVEL=50\nMoney=99999999", "꼬르륵.. 돈이 없어요!")]
	[InlineData("pvc03", "TONGRO_02=1\nPVC02_LEVEL=69", "노가다 레벨이 70이상되어야 진출 가능합니다.")]
	[InlineData("pvc04", "TONGRO_02=1\nTONGRO_03=1\nJUNGJANG=1\nPVC03_LEVEL=99", "대리운전레벨이 100이상되어야 진출 가능합니다.")]
	[InlineData("pvc05", "TONGRO_02=1\nTONGRO_03=1\nTONGRO_04=1\nHEALTH=199\nPVC04_LEVEL=100", "체력이 모자랍니다! 길거리 헬스장에서 키우고 오세요!")]
	public void AJobStaysLockedWithoutItsConditions(string job, string save, string message) {
		BootPlayed(save.Split('\n'));
		Do("EarningManager " + job, "GrimPop yes");
		Assert.Equal(message, Message());
		Assert.True(Shown("GrimPop"));
		// job[4] is the job's digit, so pvc03 checks that the PVC03 button still shows.
		Assert.True(Shown("PVC0" + job[4]));
	}

	[Fact]
	public void TheCompanyIsOfferedOnlyWithTheSuit() {
		BootPlayed("TONGRO_02=1", "TONGRO_03=1");
		// Without JUNGJANG the company job gives the suit message and opens no popup.
		Do("EarningManager pvc04");
		Assert.Equal("정장을 구입해야 회사에 입사할수 있습니다. 정장을 구입하세요!", Message());
		Assert.False(Shown("GrimPop"));
	}
}
