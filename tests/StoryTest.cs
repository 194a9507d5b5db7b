/*
 * Plays the story talks through StoryManager commands. It checks which line VoicePop shows, how
 * many Next presses end a talk, and what each ending changes: GameVar flags, saved keys, shown
 * objects and the closing message. Line returns null while the voice popup is hidden, so null
 * after the last Next means the talk closed. Theory rows join save lines with newlines, and the
 * test splits them back.
 */
using System.Linq;
using Xunit;

public class StoryTest : Play {
	string Line() { return Shown("VoicePop") ? Text("VoicePop/txt") : null; }

	[Fact]
	public void AFirstLaunchPlaysTheIntroAndALaterLaunchDoesNot() {
		// Boot without BootPlayed's keys counts as a first launch. Nothing shows at 0.9 s, and by
		// 1.1 s the first intro line is up with Back shown.
		Boot();
		Do("wait 0.9");
		Assert.Null(Line());
		Do("wait 0.2");
		Assert.Equal("난, 조선에서 태어난 28세 대한건아 김덕봉이라고 한다..", Line());
		Assert.True(Shown("Back"));
		// Seven Next presses run through the intro. After the last one the popup and backdrop are
		// gone and "feel" is shown.
		for (int i = 0; i < 5; i++) Do("StoryManager Next");
		Assert.Equal("탓만 해봤자 변하는게 없는걸! 열심히 일해서 건물주가 되어보는거야!!", Line());
		Do("StoryManager Next");
		Assert.Equal("나의 꿈은 이제 갓!물!주!다!", Line());
		Do("StoryManager Next");
		Assert.Null(Line());
		Assert.False(Shown("Back"));
		Assert.True(Shown("feel"));
		// Relaunch keeps the save the intro left behind, so the second run shows no intro at 1.1
		// s.
		Relaunch();
		Do("wait 1.1");
		Assert.Null(Line());
	}

	[Theory]
	[InlineData("", "안녕하세요? 새로이사온 김아량이라고 합니다.", 5, "잠깐만여!! 기회는 드릴게여.. 대신 머리는 좀 심고 와주세여...")]
	[InlineData("GABAL=1\nGIRL_2=1", "우와~~ 가발이에여? 머리 있으니까 훨씬 훈남이세여!", 3, "그런데 여자친구가 있다는 소문이있어여!! 그것도 세명이나!! 다 정리하고 오세요!! 빼액!")]
	public void TheGirlStartsWhereTheMissionStandsAndClosesAtItsEnd(string save, string first, int lines, string last) {
		// MISSION08_OPEN is set in every row. The extra keys choose where the girl's talk starts
		// and how many lines follow, and neither route sets MYGIRL_3FLOOR.
		BootPlayed(("MISSION08_OPEN=1\n" + save).Split('\n'));
		Do("StoryManager TalkGirl");
		Assert.Equal(first, Line());
		for (int i = 0; i < lines; i++) Do("StoryManager Next");
		Assert.Equal(last, Line());
		Do("StoryManager Next");
		Assert.Null(Line());
		Assert.False(GameVar.MYGIRL_3FLOOR);
	}

	[Fact]
	public void AfterTheBreakUpsSheBecomesTheGirlfriend() {
		// With GABAL and no GIRL keys she agrees. Three Next presses end the talk with the clear
		// message; the flag is set and saved, the mission closes and ACJA shows.
		BootPlayed("MISSION08_OPEN=1", "GABAL=1");
		Do("StoryManager TalkGirl");
		Assert.Equal("다 정리 하고 왔어여? 우쭈쭈~~", Line());
		Do("StoryManager Next", "StoryManager Next", "StoryManager Next");
		Assert.Null(Line());
		Assert.Equal("3층 세입자 사귀는 미션 클리어!", Message());
		Assert.True(GameVar.MYGIRL_3FLOOR);
		Assert.False(GameVar.MISSION08_OPEN);
		Assert.True(Shown("ACJA"));
		Assert.Equal("1", Saved()["MYGIRL_3FLOOR"]);
	}

	[Fact]
	public void BelowTheFifthFloorSheWaitsForFiveFloors() {
		// With FLOOR=4 the proposal closes after five lines and WEDDING stays false.
		BootPlayed("MISSION09_OPEN=1", "FLOOR=4", "MYHOME=1", "mission03=1", "mission09=1");
		Do("StoryManager TalkGirl");
		Assert.Equal("어맛~ 프로포즈 하는거야 오빠?? 우와~ 행복해♥", Line());
		for (int i = 0; i < 4; i++) Do("StoryManager Next");
		Assert.Equal("오층까지 증축한다음에 다시 청혼해줄래???", Line());
		Do("StoryManager Next");
		Assert.Null(Line());
		Assert.False(GameVar.WEDDING);
	}

	[Fact]
	public void OnTheFifthFloorSheAsksForASuitAndWithOneTheWeddingCutShowsForFourSeconds() {
		// The first talk on five floors asks for the suit and closes. Setting JUNGJANG makes the
		// next talk end in the wedding.
		BootPlayed("MISSION09_OPEN=1", "FLOOR=5", "MYHOME=1", "mission03=1", "FLOOR05=1", "FLOOR3_GIRL=1", "mission07=1");
		Do("StoryManager TalkGirl");
		Assert.EndsWith("정장은 한벌 사와야 결혼식을하지..정장입고와", Line());
		Do("StoryManager Next");
		Assert.Null(Line());
		GameVar.JUNGJANG = true;
		Do("StoryManager TalkGirl");
		Assert.Equal("우와~~ 우리오빠 5층짜리 건물 갓물주다~~", Line());
		Do("StoryManager Next");
		// The wedding sets and saves WEDDING, shows DARLING and hides FLOOR3_GIRL at once. The cut
		// appears between 1.4 and 1.6 s and hides between 5.3 and 5.7 s.
		Assert.True(GameVar.WEDDING);
		Assert.True(Shown("DARLING"));
		Assert.False(Shown("FLOOR3_GIRL"));
		Assert.Equal("1", Saved()["WEDDING"]);
		Do("wait 1.4");
		Assert.False(Shown("WeddingCut"));
		Do("wait 0.2");
		Assert.True(Shown("WeddingCut"));
		Do("wait 3.7");
		Assert.True(Shown("WeddingCut"));
		Do("wait 0.4");
		Assert.False(Shown("WeddingCut"));
	}

	[Fact]
	public void TheWifeWithNotebookBookAndFridgeGivesTheBaby() {
		// With all three items, the first line already shows BABY and saves it, and the birth
		// message follows Next. A later talk gives one of the Wife lines and no message.
		BootPlayed("NOTEBOOK=1", "BOOK=1", "REFRI=1");
		Do("StoryManager wife");
		Assert.Equal("모든걸 다 갖췄넹~~ 그래 우리 이쁜아기 갖자~~♥♥♥♥", Line());
		Assert.True(Shown("BABY"));
		Assert.Equal("1", Saved()["BABY"]);
		Do("StoryManager Next");
		Assert.Null(Line());
		Assert.Equal("아기가 태어났어요!", Message());
		Do("StoryManager wife");
		Assert.Contains(Line(), Wife);
		Do("StoryManager Next");
		Assert.Null(Line());
		Assert.Null(Message());
	}

	/// <summary>
	/// These are the lines the wife may say once the baby is there; the test checks only
	/// membership, not which one.
	/// </summary>
	static readonly string[] Wife = {
		"ㅠㅜ 육아 너무 힘들다. 오빠도 좀 도와줘...", "그래도 오빠를 만난것 후회하지않아.. 난 한낱 세입자 였을뿐인데..", "갓물주랑 결혼해서 너무 행복해~~",
		"취업도 못하는 백조였는데ㅜㅜ 이렇게 남자하나는 잘 만났엉~~", "오빠 난 왜이렇게 2층 세입자가 불쌍하지? 이거 연민이겠지?",
		"3층엔 세입자 들여놓지마.. 내가 살았던 곳이라 간직하고 싶어.", "ㅋㅋㅋ 우리 애기 너무 귀여워." };

	[Fact]
	public void WithoutThemTheWifeAsksForThem() {
		// Without REFRI she asks for the three items and BABY stays false.
		BootPlayed("NOTEBOOK=1", "BOOK=1");
		Do("StoryManager wife");
		Assert.Equal("이제 애를 가지자고? 음. 아직 우리 살림살이가 모자른거같아.노트북,책,냉장고를 들여놔줘.", Line());
		Do("StoryManager Next");
		Assert.Null(Line());
		Assert.False(GameVar.BABY);
	}

	[Fact]
	public void TheSecondFloorTenantSaysOneOfHisLinesButNotWhileEarning() {
		BootPlayed();
		Do("StoryManager floor2");
		Assert.NotNull(Line());
		Do("StoryManager Next");
		Assert.Null(Line());
		// With main_ui 1 open, none of the three talks opens the voice popup.
		Do("TouchManager main_ui 1", "StoryManager floor2", "StoryManager wife", "StoryManager TalkGirl");
		Assert.Null(Line());
	}

	[Fact]
	public void OnTheFirstFloorTheBubbleSaysTheNextLineEvery15Seconds() {
		// On the first floor the bubble appears between 14.9 and 15.1 s and hides 4 s later. It
		// returns at 30 s with a different line. After UIManager up it does not appear within 15
		// s.
		BootPlayed("FLOOR=2", "MYHOME=1", "mission03=1", "mission04=1");
		Do("wait 14.9");
		Assert.False(Shown("TalkBox"));
		Do("wait 0.2");
		string first = Text("TalkBox/txt");
		Assert.True(Shown("TalkBox"));
		Do("wait 4");
		Assert.False(Shown("TalkBox"));
		Do("wait 11");
		Assert.True(Shown("TalkBox"));
		Assert.NotEqual(first, Text("TalkBox/txt"));
		Do("UIManager up", "wait 15");
		Assert.False(Shown("TalkBox"));
	}
}
