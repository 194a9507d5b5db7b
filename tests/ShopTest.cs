/*
 * Drives the shop through TouchManager, CtrWastObj, CtrBomulScroll and CtrPlaceScroll commands and
 * checks each purchase. A buy takes the money, sets and saves the GameVar flag, shows the object
 * in the room and relabels its button; a repeat or unaffordable buy changes nothing. Message reads
 * the popup text and then closes the popup, so null means no popup opened.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTest : Play {
	/// <summary>
	/// These are the exact colours the tab-button images are compared against, for the chosen tab
	/// and for the others.
	/// </summary>
	static readonly Color Clicked = new Color(0f, 258f, 128f, 255f);
	static readonly Color NotClicked = new Color(255f, 255f, 255f, 255f);

	[Fact]
	public void FurnitureIsBoughtOnceShownInTheRoomAndLabelled() {
		BootPlayed("Money=1500000");
		// main_ui 2 opens the shop, btn02 switches to the furniture scroll and btn 0 buys the
		// desk. 1,500,000 minus the desk's price leaves 500,000, so the desk costs 1,000,000.
		Do("TouchManager main_ui 2", "CtrWastObj btn02", "CtrBomulScroll btn 0");
		Assert.Equal("구매완료", Message());
		Assert.Equal(500000, GameVar.Money);
		Assert.True(GameVar.DESK);
		Assert.True(Shown("DESK"));
		Assert.Equal("구매완료", Text("WasteObj/JewarlyScroll/button_txt01"));
		Assert.Equal("1", Saved()["DESK"]);
		// Pressing the desk again charges nothing and opens no popup.
		Do("CtrBomulScroll btn 0");
		Assert.Equal(500000, GameVar.Money);
		Assert.Null(Message());
		// 500,000 does not cover the chair, so the no-money popup appears, CHAIR stays false and
		// the chair's button keeps its price label.
		Do("CtrBomulScroll btn 1");
		Assert.Equal("꼬르륵.. 돈이 없어요!", Message());
		Assert.False(GameVar.CHAIR);
		Assert.Equal("300만", Text("WasteObj/JewarlyScroll/button_txt02"));
	}

	[Theory]
	[InlineData(1, "CHAIR")]
	[InlineData(7, "PAINT")]
	[InlineData(8, "REFRI")]
	public void EachButtonBuysItsOwnItemAndLeavesTheOthers(int button, string item) {
		// Money covers any item and DESK=1 is preset, so the desk must stay bought while only the
		// pressed button's flag turns true.
		BootPlayed("Money=100000000000000", "DESK=1");
		Do("TouchManager main_ui 2", "CtrWastObj btn02", "CtrBomulScroll btn " + button);
		// GameVar.price01 is indexed by the same button number the scroll command receives.
		Assert.Equal(100000000000000 - GameVar.price01[button], GameVar.Money);
		foreach (string flag in new[] { "CHAIR", "BED", "BOOK", "NOTEBOOK", "SHOWFAR", "MET", "PAINT", "REFRI" }) {
			Assert.Equal(flag == item, (bool)typeof(GameVar).GetField(flag).GetValue(null));
		}
		Assert.True(GameVar.DESK);
	}

	[Fact]
	public void TenantFurnishingNeedsTheFloorBuiltAndIsBoughtOnce() {
		// With FLOOR=1 the second-floor furnishing is refused and FLOOR2_FULL stays false.
		BootPlayed("Money=20000000000", "FLOOR=1", "mission01=1");
		Do("TouchManager main_ui 2", "CtrPlaceScroll btn01");
		Assert.Equal("2층 증축후에 구매가능합니다.", Message());
		Assert.False(GameVar.FLOOR2_FULL);
		// Once FLOOR is 2 the buy costs 10,000,000,000 of the 20,000,000,000, and a second press
		// takes nothing. btn03 then costs more than what remains.
		GameVar.FLOOR = 2;
		Do("CtrPlaceScroll btn01");
		Assert.Equal("구매완료", Message());
		Assert.True(Shown("FULL_2TH"));
		Assert.Equal("구매완료", Text("WasteObj/GroundScroll/button_txt01"));
		Assert.Equal(10000000000, GameVar.Money);
		Do("CtrPlaceScroll btn01");
		Assert.Equal(10000000000, GameVar.Money);
		Do("CtrPlaceScroll btn03");
		Assert.Equal("꼬르륵.. 돈이 없어요!", Message());
		Assert.False(GameVar.FLOOR2_TV);
	}

	[Fact]
	public void TheShopTabsSwitchScrollsAndButtonColours() {
		BootPlayed();
		Do("TouchManager main_ui 2");
		Assert.True(Shown("WasteObj/GroundScroll"));
		Assert.True(Shown("Back"));
		Assert.True(Shown("x_upgrade_btn"));
		// The ground tab is the chosen one when the shop opens.
		Assert.Equal(Clicked, Part<Image>("button01_sprite").color);
		Do("CtrWastObj btn03");
		Assert.True(Shown("WasteObj/MeScroll"));
		Assert.False(Shown("WasteObj/GroundScroll"));
		Assert.Equal(NotClicked, Part<Image>("button01_sprite").color);
		Assert.Equal(Clicked, Part<Image>("button03_sprite").color);
		Do("CtrWastObj btn02");
		Assert.True(Shown("WasteObj/JewarlyScroll"));
		Assert.False(Shown("WasteObj/MeScroll"));
		Assert.Equal(Clicked, Part<Image>("button02_sprite").color);
	}

	[Fact]
	public void ThePanelsOpenAndCloseTogether() {
		BootPlayed();
		// Opening these four panels shows all of them together with Back. x_upgrade then closes
		// every one, including its own button.
		Do("TouchManager upgrade", "TouchManager item", "TouchManager main_ui 5", "TouchManager main_ui 2");
		foreach (string panel in new[] { "UpgradeScroll", "ItemScroll", "MissionObj", "WasteObj", "RightScrollBG01", "Back" }) Assert.True(Shown(panel), panel);
		Assert.False(Shown("fill"));
		Do("TouchManager x_upgrade");
		foreach (string panel in new[] { "UpgradeScroll", "ItemScroll", "MissionObj", "WasteObj", "RightScrollBG01", "Back", "x_upgrade_btn" }) Assert.False(Shown(panel), panel);
	}
}
