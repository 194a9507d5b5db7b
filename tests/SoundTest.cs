using UnityEngine;
using Xunit;

public class SoundTest : Play {
	static GameObject Playing(string name) { return Host.Live().Find(o => o.name == name + "(Clone)"); }

	[Fact]
	public void ASecondTrackStopsTheFirstAndPlaysFadedIn() {
		BootPlayed();
		SoundManager.GetInstance.PlayBGM("fever");
		GameObject first = Playing("fever");
		SoundManager.GetInstance.PlayBGM("ring");
		Assert.False(first.audio.isPlaying);
		Assert.True(Playing("ring").audio.isPlaying);
		Assert.Equal(0f, Playing("ring").audio.volume);
		Do("wait 0.1");
		Assert.Equal(1f, Playing("ring").audio.volume);
	}
}
