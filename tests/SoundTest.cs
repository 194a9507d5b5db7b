/*
 * Exercises SoundManager's music and one-shot sounds. A new track stops the old one and fades in,
 * one-shots remove themselves, some named sounds step their pitch on each repeat and start over
 * after quiet, and the OnSound switch stops and restarts the music. Playing finds a spawned sound
 * by its "(Clone)" name.
 */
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
		// The new track starts at volume 0 and is at full volume after 0.1 s.
		Assert.Equal(0f, Playing("ring").audio.volume);
		Do("wait 0.1");
		Assert.Equal(1f, Playing("ring").audio.volume);
		// A name in neither list plays nothing, without an error.
		SoundManager.GetInstance.PlayBGM("none");
		Do("wait 0.1");
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void AOneShotPlaysAndIsThenRemoved() {
		BootPlayed();
		GameObject sound = SoundManager.GetInstance.PlaySound("button");
		Assert.Equal("button(Clone)", sound.name);
		Assert.NotNull(sound.GetComponent<SoundAutoDestruct>());
		Do("wait 0.6");
		Assert.True(sound == null);
		// An unknown name gives null instead of an object.
		Assert.Null(SoundManager.GetInstance.PlaySound("none"));
	}

	[Fact]
	public void APitchSoundStepsBetweenOneAndThreeAndTurnsAtTheEnds() {
		BootPlayed();
		float last = 0f;
		int turns = 0;
		bool rising = true;
		// From 1.0 the pitch climbs by 0.1 to 3.0 at i=20, falls to 1.0 at i=40 and climbs again
		// to 1.9 at i=49. That makes two turns; the 0.06 s wait keeps the calls apart.
		for (int i = 0; i < 50; i++) {
			float pitch = SoundManager.GetInstance.PlaySound("bear_touch").audio.pitch;
			Assert.InRange(pitch, 1f, 3f);
			if (i > 0) Assert.InRange(System.Math.Abs(pitch - last), 0.09f, 0.11f);
			if (i > 1 && pitch > last != rising) turns++;
			rising = pitch > last;
			last = pitch;
			Do("wait 0.06");
		}
		Assert.Equal(2, turns);
		// Two plays with no wait between them give null for the second.
		SoundManager.GetInstance.PlaySound("bear_touch");
		Assert.Null(SoundManager.GetInstance.PlaySound("bear_touch"));
	}

	[Fact]
	public void APitchIsForgottenAfterFiveSecondsOfQuiet() {
		BootPlayed();
		SoundManager.GetInstance.PlaySound("nogada");
		Do("wait 0.1");
		Assert.Equal(1.1f, SoundManager.GetInstance.PlaySound("nogada").audio.pitch, 3);
		// The second play, 0.1 s after the first, is at 1.1. After 5.1 s of quiet the pitch starts
		// over at 1.
		Do("wait 5.1");
		Assert.Equal(1f, SoundManager.GetInstance.PlaySound("nogada").audio.pitch);
	}

	[Fact]
	public void TurningSoundOffStopsTheMusicAndOnRestartsIt() {
		BootPlayed();
		SoundManager.GetInstance.PlayBGM("fever");
		SoundManager.OnSound = false;
		Assert.False(Playing("fever").audio.isPlaying);
		SoundManager.OnSound = true;
		Assert.True(Playing("fever").audio.isPlaying);
	}
}
