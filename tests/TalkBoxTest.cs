/*
 * Shows TalkBox by hand and checks it hides itself between 3.9 and 4.1 seconds later.
 */
using Xunit;

public class TalkBoxTest : Play {
	[Fact]
	public void TheTalkBubbleHidesItselfFourSecondsAfterItIsShown() {
		BootPlayed();
		Obj("TalkBox").SetActive(true);
		Do("wait 3.9");
		Assert.True(Shown("TalkBox"));
		Do("wait 0.2");
		Assert.False(Shown("TalkBox"));
	}
}
