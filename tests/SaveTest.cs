/*
 * Checks the save round trip through the PlayerPrefs file. GameVar statics can be written by Save,
 * by the ten-second autosave or by SaveRoutine.SaveCall; Saved reads them back as key=value lines,
 * and Relaunch rebuilds the statics from that file.
 */
using UnityEngine;
using Xunit;

public class SaveTest : Play {
	[Fact]
	public void WhatSaveWritesANewRunReadsBack() {
		BootPlayed();
		// This Money value is beyond the 32-bit range, so the saved digits show it is stored
		// whole. Bools are written as "1" and "0".
		GameVar.Money = 12345678901234;
		GameVar.FLOOR = 3;
		GameVar.DESK = true;
		GameVar.TONGRO_01 = false;
		GameVar.PVC03_LEVEL = 42;
		GameVar.Save();
		Assert.Equal("12345678901234", Saved()["Money"]);
		Assert.Equal("1", Saved()["DESK"]);
		Assert.Equal("0", Saved()["TONGRO_01"]);
		// The values are changed after saving, so the asserts after Relaunch can only pass if the
		// values come from the file.
		GameVar.Money = 0;
		GameVar.DESK = false;
		GameVar.PVC03_LEVEL = 1;
		Relaunch();
		Assert.Equal(12345678901234, GameVar.Money);
		Assert.Equal(3, GameVar.FLOOR);
		Assert.True(GameVar.DESK);
		Assert.False(GameVar.TONGRO_01);
		Assert.Equal(42, GameVar.PVC03_LEVEL);
	}

	[Fact]
	public void MissingKeysGiveTheDefaultsWithTheFirstJobAndMissionOpen() {
		// "DESK=2" does not read as true. The missing keys give 100000 money, 5 health and 3
		// items.
		BootPlayed("DESK=2");
		Assert.Equal(100000, GameVar.Money);
		Assert.Equal(5, GameVar.HEALTH);
		Assert.Equal(3, GameVar.ITEM);
		Assert.False(GameVar.DESK);
		Assert.True(GameVar.TONGRO_01);
		Assert.True(GameVar.MISSION01_OPEN);
		Assert.False(GameVar.MISSION02_OPEN);
	}

	[Fact]
	public void AutoSaveSavesEveryTenSeconds() {
		BootPlayed();
		GameVar.Money = 555;
		// BootPlayed's save has no Money key, so the key only appears once a save runs: it is
		// absent at 9.9 s and present by 10.1 s.
		Do("wait 9.9");
		Assert.False(Saved().ContainsKey("Money"));
		Do("wait 0.2");
		Assert.Equal(GameVar.Money.ToString(), Saved()["Money"]);
	}

	[Fact]
	public void SaveCallSavesAtOnce() {
		BootPlayed();
		GameVar.Money = 777;
		new GameObject("SaveRoutine").AddComponent<SaveRoutine>().SaveCall();
		Assert.Equal("777", Saved()["Money"]);
	}
}
