/*
 * Walks the street scene. Street boots a played save from newline-joined key=value lines and opens
 * the map with main_ui 4, and CtrSteet commands tap a place. Depending on the mission flags, each
 * place opens GrimPop or GrimPop01. The popup's yes or no command then may take money, set and
 * save GameVar flags and raise an alert, which Alert reads and closes. The tests cover each
 * place's offers, paying, floors and permits, arrears, short money, the landmark chain, the gym,
 * hunting and break-ups.
 */
using UnityEngine;
using Xunit;

public class StreetTest : Play {
	void Street(string save) {
		BootPlayed(save.Split('\n'));
		Do("TouchManager main_ui 4");
	}

	/// <summary>
	/// Alert reads and closes MomentMessagePop, which is a different path from MomentMessagePopObj,
	/// Message's default.
	/// </summary>
	string Alert() { return Message("MomentMessagePop"); }
	/// <summary>
	/// Reads a public static bool of GameVar by name through reflection, so theory rows can name
	/// the flag to check.
	/// </summary>
	static bool Flag(string name) { return (bool)typeof(GameVar).GetField(name).GetValue(null); }

	/// <summary>
	/// Each row gives the place, the save, the expected popup and the start of its explanation
	/// text. For example, the realtor with an empty save answers in GrimPop; DESK, BED and CHAIR
	/// make it GrimPop01, and WALSE_DELAY_NUM switches that popup to the arrears text.
	/// </summary>
	[Theory]
	[InlineData("budongsan", "", "GrimPop", "<부동산 아줌마>\n1층 월세를 구해달라고?")]
	[InlineData("budongsan", "DESK=1\nBED=1\nCHAIR=1", "GrimPop01", "<부동산 아줌마>\n1층 월세를 찾아볼까~")]
	[InlineData("budongsan", "DESK=1\nBED=1\nCHAIR=1\nWALSE_DELAY_NUM=1", "GrimPop01", "<부동산 아줌마>\n자네 월세가 밀렸내? 밀린 월세를 다내야 다른 월세를")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION03_OPEN=1", "GrimPop01", "<부동산 아줌마>\n집 사는거 잘생각햇네.")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION03_OPEN=1\nWALSE_DELAY_NUM=1", "GrimPop01", "<부동산 아줌마>\n자네 월세가 밀렸내? 밀린 월세를 다내야 현재집을")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION05_OPEN=1", "GrimPop", "<부동산 아줌마>\n2층에 세입자를 구해달라고?")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION05_OPEN=1\nFLOOR2_FULL=1", "GrimPop01", "<부동산 아줌마>\n마침 딱맞는 세입자가 있어!")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION07_OPEN=1", "GrimPop", "<부동산 아줌마>\n3층에 세입자를 구해달라고?")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION07_OPEN=1\nFLOOR3_FULL=1", "GrimPop01", "<부동산 아줌마>\n세입자 구했어! 이쁜 처자야.")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION11_OPEN=1", "GrimPop", "<부동산 아줌마>\n4층에 세입자를 구해달라고?")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION11_OPEN=1\nFLOOR4_FULL=1", "GrimPop01", "<부동산 아줌마>\n세입자 구했어! 좀 못된 꼬맹이")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION11_OPEN=1\nFLOOR4_MAN=1", "GrimPop", "<부동산 아줌마>\n5층에 세입자를 구해달라고?")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION11_OPEN=1\nFLOOR4_MAN=1\nFLOOR5_FULL=1", "GrimPop01", "<부동산 아줌마>\n5층 세입자 구해놨지.")]
	[InlineData("budongsan", "MISSION01_OPEN=0", "GrimPop", "<부동산 아줌마>\n왜? 아줌마는 바쁘니까")]
	[InlineData("budongsan", "QUESTION_GUCHUNG=1", "GrimPop01", "<부동산 아줌마>\n흑흑..나가라고?")]
	[InlineData("archi", "MISSION04_OPEN=1", "GrimPop", "<건축사무소 소장>\n건물을 증축해달라고?")]
	[InlineData("archi", "MISSION04_OPEN=1\nPAINT=1\nMET=1", "GrimPop", "<건축사무소 소장>\n건물을 증축해달라고?")]
	[InlineData("archi", "MISSION04_OPEN=1\nPAINT=1\nMET=1\nSHOWFAR=1", "GrimPop01", "<건축사무소 소장>\n멋지게 2층건물로")]
	[InlineData("archi", "MISSION06_OPEN=1", "GrimPop", "<건축사무소 소장>\n건물을 3층으로 증축해달라고?")]
	[InlineData("archi", "MISSION06_OPEN=1\nFLOOR3_ADMIN=1", "GrimPop01", "<건축사무소 소장>\n멋지게 3층건물로")]
	[InlineData("archi", "MISSION09_OPEN=1\nFLOOR=3", "GrimPop", "<건축사무소 소장>\n이야~ 건물주오셨군~ 4층 증축도")]
	[InlineData("archi", "MISSION09_OPEN=1\nFLOOR=4", "GrimPop", "<건축사무소 소장>\n음.. 5층도 구청의 허가가")]
	[InlineData("archi", "MISSION09_OPEN=1\nFLOOR=4\nFLOOR5_ADMIN=1", "GrimPop01", "<건축사무소 소장>\n자네 젊은나이에 대단하구만..")]
	[InlineData("archi", "MISSION12_OPEN=1\nBUZI_ADMIN=1", "GrimPop01", "<건축사무소 소장>\n한번 지어보자구~")]
	[InlineData("archi", "MISSION12_OPEN=1\nBUZI_ADMIN=1\nFLOOR1_LANDMARK=1", "GrimPop01", "<건축사무소 소장>\n자! 잔금만")]
	[InlineData("archi", "", "GrimPop", "<건축사무소 소장>\n룰루랄라.")]
	[InlineData("guchung", "MISSION06_OPEN=1", "GrimPop01", "<구청장>\n건물을 3층이상으로")]
	[InlineData("guchung", "MISSION09_OPEN=1", "GrimPop01", "<구청장>\n호오? 5층건물 허가증??")]
	[InlineData("guchung", "QUESTION_ARCHI=1\nLANDMARK_BUZI=1", "GrimPop01", "<구청장>\n부지를 확보해왔구만.")]
	[InlineData("guchung", "", "GrimPop", "<구청장>\n자네같은 찮은이가")]
	public void EachPlaceMakesTheOfferThatTheMissionStateCallsFor(string place, string save, string popup, string offer) {
		Street(save);
		Do("CtrSteet " + place);
		Assert.StartsWith(offer, Text(popup + "/expl_txt"));
		// Only the expected one of the two popups may be open, and Back must be shown with it.
		Assert.False(Shown(popup == "GrimPop" ? "GrimPop01" : "GrimPop"));
		Assert.True(Shown("Back"));
	}

	/// <summary>
	/// Each row names the flag that yes must leave at the given value, which is false for missions
	/// it closes, plus the alert. Money of 10^15 covers every price.
	/// </summary>
	[Theory]
	[InlineData("budongsan", "DESK=1\nBED=1\nCHAIR=1", "GrimPop01", "MISSION01_OPEN", false, "1층으로 이사 완료!")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION03_OPEN=1", "GrimPop01", "MYHOME", true, "사는집 매수완료!")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION05_OPEN=1\nFLOOR2_FULL=1", "GrimPop01", "FLOOR2_MAN", true, "2층 세입자 계약 성공!")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION07_OPEN=1\nFLOOR3_FULL=1", "GrimPop01", "FLOOR3_GIRL", true, "3층 세입자 계약 성공!")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION11_OPEN=1\nFLOOR4_FULL=1", "GrimPop01", "FLOOR4_MAN", true, "4층 세입자 계약 성공!")]
	[InlineData("budongsan", "MISSION01_OPEN=0\nMISSION11_OPEN=1\nFLOOR4_MAN=1\nFLOOR5_FULL=1", "GrimPop01", "MISSION11_OPEN", false, "5층 세입자 계약 성공!")]
	[InlineData("archi", "MISSION04_OPEN=1\nPAINT=1\nMET=1\nSHOWFAR=1", "GrimPop01", "MISSION04_OPEN", false, "2층 증축 완료!")]
	[InlineData("archi", "MISSION06_OPEN=1\nFLOOR3_ADMIN=1", "GrimPop01", "MISSION06_OPEN", false, "3층 증축 완료!")]
	[InlineData("guchung", "MISSION06_OPEN=1", "GrimPop01", "FLOOR3_ADMIN", true, "3층 증축 허가증 발급!")]
	[InlineData("guchung", "MISSION09_OPEN=1", "GrimPop01", "FLOOR5_ADMIN", true, "5층 증축 허가증 발급!")]
	[InlineData("guchung", "QUESTION_ARCHI=1\nLANDMARK_BUZI=1", "GrimPop01", "BUZI_ADMIN", true, "건설부지 허가 완료!")]
	public void YesPaysAndAppliesTheOffer(string place, string save, string popup, string flag, bool value, string message) {
		Street("Money=1000000000000000\n" + save);
		Do("CtrSteet " + place, popup + " yes");
		Assert.Equal(value, Flag(flag));
		Assert.Equal(message, Alert());
		// Money must have dropped, the popup and backdrop must be closed, and the flag must be
		// saved as "1" or "0".
		Assert.True(GameVar.Money < 1000000000000000);
		Assert.False(Shown(popup));
		Assert.False(Shown("Back"));
		Assert.Equal(value ? "1" : "0", Saved()[flag]);
	}

	[Theory]
	[InlineData("MISSION09_OPEN=1\nFLOOR=3", "GrimPop", 4)]
	[InlineData("MISSION09_OPEN=1\nFLOOR=4\nFLOOR5_ADMIN=1", "GrimPop01", 5)]
	public void TheArchitectBuildsTheFourthAndFifthFloors(string save, string popup, int floor) {
		// With FLOOR=3 the architect builds the fourth floor from GrimPop. With FLOOR=4 and the
		// fifth-floor permit, GrimPop01 builds the fifth. Either way FLOOR ends at the new floor.
		Street("Money=1000000000000000\n" + save);
		Do("CtrSteet archi", popup + " yes");
		Assert.Equal(floor, GameVar.FLOOR);
		Assert.Equal(floor + "층 증축 완료!", Alert());
	}

	[Fact]
	public void TheFloorPermitsShowOnTheStreet() {
		Street("Money=1000000000000000\nMISSION06_OPEN=1");
		// admin3 appears on the street as soon as the city hall grants the third-floor permit.
		Assert.False(Shown("admin3"));
		Do("CtrSteet guchung", "GrimPop01 yes");
		Assert.True(Shown("admin3"));
	}

	[Fact]
	public void ArrearsArePaidBeforeTheMove() {
		// Two months of arrears show as 40만원. Paying takes 10,000,000 down to 9,600,000, which is
		// 200,000 a month. The payment clears WALSE_DELAY_NUM without moving in, so FLOOR stays 0
		// and the next visit makes the move offer.
		Street("Money=10000000\nDESK=1\nBED=1\nCHAIR=1\nWALSE_DELAY_NUM=2");
		Do("CtrSteet budongsan");
		Assert.Equal("40만원 밀린 월세 지불하겠습니까?", Text("GrimPop01/price_txt"));
		Do("GrimPop01 yes");
		Assert.Equal("밀린월세 완납!", Alert());
		Assert.Equal(9600000, GameVar.Money);
		Assert.Equal(0, GameVar.WALSE_DELAY_NUM);
		Assert.Equal(0, GameVar.FLOOR);
		Do("CtrSteet budongsan");
		Assert.StartsWith("<부동산 아줌마>\n1층 월세를 찾아볼까~", Text("GrimPop01/expl_txt"));
	}

	[Fact]
	public void ShortMoneyKeepsTheOfferOpenAndNoClosesIt() {
		// With no Money key the default 100,000 is too little to move. The offer stays open and
		// MISSION01_OPEN stays set until no closes the popup and the backdrop.
		Street("DESK=1\nBED=1\nCHAIR=1");
		Do("CtrSteet budongsan", "GrimPop01 yes");
		Assert.Equal("꼬르륵.. 돈이 없어요!", Alert());
		Assert.True(Shown("GrimPop01"));
		Assert.True(GameVar.MISSION01_OPEN);
		Do("GrimPop01 no");
		Assert.False(Shown("GrimPop01"));
		Assert.False(Shown("Back"));
		// GrimPop no, and the architect's GrimPop yes with no mission open, only close the popup
		// and charge nothing.
		Do("CtrSteet budongsan", "GrimPop no");
		Do("CtrSteet archi", "GrimPop yes");
		Assert.False(Shown("GrimPop"));
		Assert.Equal(100000, GameVar.Money);
	}

	[Fact]
	public void TheLandmarkTakesTheArchitectTheCityHallAndTheRealtorInTurn() {
		// The landmark chain runs through six steps: the architect's question (QUESTION_ARCHI
		// saved), the city hall's question (QUESTION_GUCHUNG saved), the realtor's demolition, the
		// site permit and two building stages.
		Street("Money=1000000000000000\nMISSION12_OPEN=1");
		Do("CtrSteet archi");
		Assert.StartsWith("<건축사무소 소장>\n음..그렇게 큰빌딩은", Text("GrimPop/expl_txt"));
		Assert.Equal("1", Saved()["QUESTION_ARCHI"]);
		Do("GrimPop yes", "CtrSteet guchung");
		Assert.StartsWith("<구청장>\n부지를 확보해달라고?", Text("GrimPop/expl_txt"));
		Assert.Equal("1", Saved()["QUESTION_GUCHUNG"]);
		// Demolition sets LANDMARK_BUZI, plays the bomb particle once, hides budongsan_touch and
		// shows "part".
		Do("GrimPop yes", "CtrSteet budongsan", "GrimPop01 yes");
		Assert.Equal("철거 완료!", Alert());
		Assert.True(GameVar.LANDMARK_BUZI);
		Assert.Equal(1, Part<ParticleSystem>("bomb").plays);
		Assert.False(Shown("budongsan_touch"));
		Assert.True(Shown("part"));
		Do("CtrSteet guchung", "GrimPop01 yes");
		Assert.Equal("건설부지 허가 완료!", Alert());
		Assert.True(GameVar.BUZI_ADMIN);
		Assert.True(Shown("admin_buzi"));
		// The first architect yes after the permit shows the landmark. The second finishes it,
		// sets LANDMARK, clears MISSION12_OPEN and swaps the sprite to land02.
		Do("CtrSteet archi", "GrimPop01 yes");
		Assert.Equal("랜드마크 1차 건설 완료!", Alert());
		Assert.True(Shown("landmark"));
		Do("CtrSteet archi", "GrimPop01 yes");
		Assert.Equal("랜드마크 건설 완료!", Alert());
		Assert.True(GameVar.LANDMARK);
		Assert.False(GameVar.MISSION12_OPEN);
		Assert.Equal("land02", Part<tk2dSprite>("landmark").spriteName);
	}

	[Theory]
	[InlineData("", "200만", 2000000)]
	[InlineData("TONGRO_02=1", "10억", 1000000000)]
	public void TheGymChargesByTierAndStartsTraining(string save, string shown, long price) {
		// The default tier costs 2,000,000 and TONGRO_02 raises it to 1,000,000,000, both paid out
		// of 2,000,000,000. During training, another tap gives only the busy alert and no offer.
		Street("Money=2000000000\n" + save);
		Do("CtrSteet health");
		Assert.Equal(shown + "원을 트레이닝비용으로 지불하겠습니까?", Text("GrimPop01/price_txt"));
		Do("GrimPop01 yes");
		Assert.Equal(2000000000 - price, GameVar.Money);
		Assert.Equal("헬스 시작!", Alert());
		Assert.True(Shown("HealthBox"));
		Do("CtrSteet health");
		Assert.Equal("현재 헬스중입니다.", Alert());
		Assert.False(Shown("GrimPop01"));
	}

	[Fact]
	public void HuntingWaitsForItsTimeAndEndsAfterThreeGirls() {
		// Each Street call boots afresh, so this test covers three saves. An empty save gets the
		// not-yet alert, three girls with MISSION01 get the mission-done alert, and one girl gets
		// the SelectPop offer.
		Street("");
		Do("CtrSteet road");
		Assert.Equal("아직은 헌팅할 시기가 아닙니다.", Alert());
		Street("GIRL_1=1\nGIRL_2=1\nGIRL_3=1\nMISSION01=1");
		Do("CtrSteet road");
		Assert.Equal("여신 사귀는 미션 완료했습니다.", Alert());
		Street("MISSION01=1\nGIRL_1=1");
		Do("CtrSteet road");
		Assert.Equal("길거리 헌팅을 시도하겠습니까?\n비용:300만원", Text("SelectPop/text"));
		// With the default 100,000 the paid hunt fails with the out-of-money alert. no then closes
		// SelectPop and Back.
		Do("CtrSteet ok");
		Assert.Equal("돈 다 떨어짐..참 인생 만만치 않네..", Alert());
		Do("CtrSteet no");
		Assert.False(Shown("SelectPop"));
		Assert.False(Shown("Back"));
	}

	[Fact]
	public void APaidHuntWinsTheNextGirlOrIsTurnedDownThreeToEightSecondsLater() {
		bool won = false, refused = false;
		// The outcome comes from Host.random, reseeded after each boot. The loop tries seeds 0 to
		// 39 until it has seen both a win and a refusal; the final assert fails if either never
		// happened.
		for (int seed = 0; seed < 40 && !(won && refused); seed++) {
			Street("Money=10000000\nMISSION01=1");
			Host.random = new System.Random(seed);
			Do("CtrSteet road", "CtrSteet ok");
			// With no girls yet the hunt costs 2,000,000 (10,000,000 down to 8,000,000). The
			// casting image stays up past 2.9 s and is gone by 8 s.
			Assert.Equal(8000000, GameVar.Money);
			Assert.True(Shown("RoadCasting_img"));
			Do("wait 2.9");
			Assert.True(Shown("RoadCasting_img"));
			Do("wait 5.1");
			Assert.False(Shown("RoadCasting_img"));
			// A win sets GIRL_1 and opens her GrimPop, and yes then shows girl01. Otherwise only
			// the refusal alert is left to read.
			if (GameVar.GIRL_1) {
				won = true;
				Assert.Equal("이름: 추한애\n오빠 나도 괜찮아영?헤헤♥", Text("GrimPop/expl_txt"));
				Do("GrimPop yes");
				Assert.Equal("여친 1명 생김!", Alert());
				Assert.True(Shown("girl01"));
			} else {
				refused = true;
				Assert.Equal("상대방에게 퇴짜맞음", Alert());
			}
		}
		Assert.True(won && refused);
	}

	[Fact]
	public void ABreakUpCostsAGiftAndClearsTheGirl() {
		// girl01 shows because GIRL_1 is saved. After the first break-up clears it, bye03's gift
		// is more than the money left, so GIRL_3 stays set.
		Street("Money=100000000000\nGIRL_1=1\nGIRL_3=1");
		Assert.True(Shown("girl01"));
		Do("CtrSteet bye01");
		Assert.Equal("500억원의 선물을 주고 헤어지겠습니까?", Text("GrimPop01/price_txt"));
		Do("GrimPop01 yes");
		Assert.Equal("헤어지기 성공!", Alert());
		Assert.False(GameVar.GIRL_1);
		Assert.False(Shown("girl01"));
		Do("CtrSteet bye03", "GrimPop01 yes");
		Assert.Equal("꼬르륵.. 돈이 없어요!", Alert());
		Assert.True(GameVar.GIRL_3);
	}

	[Fact]
	public void TheStreetShowsTheFlagsThePlacesTheCameraThePlaneAndTheMoney() {
		// The street follows the save: girl02, admin5 for the fifth-floor permit, SpaceObj for
		// EXTRA_MISSION, and money with thousands separators.
		Street("GIRL_2=1\nFLOOR5_ADMIN=1\nEXTRA_MISSION=1\nMoney=1234567");
		Assert.True(Shown("girl02"));
		Assert.False(Shown("girl01"));
		Assert.True(Shown("admin5"));
		Assert.True(Shown("SpaceObj"));
		Assert.False(Shown("landmark"));
		Assert.Equal("1,234,567", Text("money_txt"));
		// map reveals the five places. up moves the camera to about y 687 within 1 s, and down
		// brings it back near 0.
		Do("CtrSteet map");
		foreach (string place in new[] { "Bangtongwii", "PD", "Dancer", "Load", "Guchung" }) Assert.True(Shown(place));
		Do("CtrSteet up", "wait 1");
		Assert.InRange(Obj("bg_camera").transform.position.y, 677f, 697f);
		Do("CtrSteet down", "wait 1");
		Assert.InRange(Obj("bg_camera").transform.position.y, -20f, 0f);
		// plain_ani has played once by this point and plays again within the next 15 s.
		Assert.Equal(1, Part<Animation>("plain_ani").plays);
		Do("wait 15");
		Assert.Equal(2, Part<Animation>("plain_ani").plays);
	}
}
