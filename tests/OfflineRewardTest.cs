/*
 * Checks the reward for time away. Boot saves an end_time stamp some hours back, and half a second
 * of play lets the launch check run. The test then reads the money, the popup and the fresh stamp.
 */
using System;
using System.Globalization;
using UnityEngine;
using Xunit;

public class OfflineRewardTest : Play {
	/// <summary>
	/// With auto time, 48 h gives 5000, 10.5 h gives 4000 and 2 h gives 2857. Without it, 2 h and
	/// 48 h both give 1000, and half an hour gives 0.
	/// </summary>
	[Theory]
	[InlineData(48, true, 5000)]
	[InlineData(10.5, true, 4000)]
	[InlineData(5.5, true, 3333)]
	[InlineData(2, true, 2857)]
	[InlineData(2, false, 1000)]
	[InlineData(48, false, 1000)]
	[InlineData(0.5, false, 0)]
	public void TheRewardFollowsTheTimeAwayAndStampsItAgain(double hours, bool autoTime, long reward) {
		AndroidManager.Instance.NetWorkAutoTime = autoTime;
		Boot("Money=1000000", "first_game=1", "end_time=" + Stamp(DateTime.Now.AddHours(-hours)));
		Do("wait 0.5");
		Assert.Equal(1000000 + reward, GameVar.Money);
		Assert.Equal(reward > 0, Shown("MomentMessagePopObj"));
		if (reward > 0) Assert.Equal("비접속 보상 " + reward.ToString("n0") + "원", Text("MomentMessagePopObj/txt"));
		// The stamp is written again, within a minute of now.
		Assert.True(DateTime.Now - DateTime.Parse(Saved()["end_time"]) < TimeSpan.FromMinutes(1));
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AStampReadsBackOnADeviceThatPutsTheDayFirst() {
		CultureInfo culture = CultureInfo.CurrentCulture;
		// en-GB puts the day first, and the old culture is restored in finally.
		CultureInfo.CurrentCulture = new CultureInfo("en-GB");
		try {
			AndroidManager.Instance.NetWorkAutoTime = true;
			Boot("Money=1000000", "first_game=1", "end_time=" + Stamp(DateTime.Now.AddHours(-2)));
			Do("wait 0.5");
			Assert.Empty(Host.errors);
			Assert.Equal(1002857, GameVar.Money);
		} finally {
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void AFirstLaunchRunsWithoutAnErrorAndStampsTheTimeAndEachLaunchChecksOnce() {
		Boot("Money=1000000", "first_game=1");
		Do("wait 0.5");
		Assert.Empty(Host.errors);
		Assert.True(DateTime.Now - DateTime.Parse(Saved()["end_time"]) < TimeSpan.FromMinutes(1));
		// A first launch without a stamp still pays 2,857.
		Assert.Equal("비접속 보상 2,857원", Message());
		// A walk to the street and back is no time away.
		Do("TouchManager main_ui 4", "CtrSteet back", "wait 0.5");
		Assert.False(Shown("MomentMessagePopObj"));
		// Going to the street and back counts as no time away, but a relaunch checks again.
		Relaunch();
		Do("wait 0.5");
		Assert.StartsWith("비접속 보상 ", Message());
	}
}
