/*
 * Runs small self-timed effect components inside the booted game and checks what they do over
 * time: floating texts, a coin, an appear fade, the background camera's zoom, a side-anchored
 * position, the frame-rate label, and the girl's request popup with the shared Back backdrop. Each
 * test boots a played save and then gets a component in one of two ways: it adds the component to
 * a fresh GameObject through Make, or it finds a scene object by path. It then moves game time
 * forward with "wait" commands and reads back positions, colours, zoom or visibility.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PartsTest : Play {
	/// <summary>
	/// Creates a bare GameObject with the given name and adds T to it, so a test can set fields on
	/// the component right after.
	/// </summary>
	static T Make<T>(string name) where T : Component, new() { return new GameObject(name).AddComponent<T>(); }

	[Fact]
	public void FloatingTextsRiseAndRemoveThemselves() {
		BootPlayed();
		GameObject point = new GameObject("point");
		point.AddComponent<tk2dTextMesh>();
		// Each effect writes its text into the mesh component on its own object, and the first two
		// asserts read that mesh back.
		point.AddComponent<AttackPointText>().SetBonusPower("+5");
		GameObject up = new GameObject("up");
		up.AddComponent<TextMesh>();
		up.AddComponent<CtrUpText>().SetText("+9");
		Assert.Equal("+5", point.GetComponent<tk2dTextMesh>().text);
		Assert.Equal("+9", up.GetComponent<TextMesh>().text);
		// Half a second in, both texts have risen into the 140–160 band of world y.
		Do("wait 0.5");
		Assert.InRange(point.transform.position.y, 140f, 160f);
		Assert.InRange(up.transform.position.y, 140f, 160f);
		Do("wait 0.4");
		// Unity's overloaded == makes a destroyed object compare equal to null. The attack-point
		// text is gone by 0.9 s, while the other text lives until some point before 2.1 s.
		Assert.True(point == null);
		Assert.False(up == null);
		Do("wait 1.2");
		Assert.True(up == null);
	}

	[Fact]
	public void ACoinRemovesItselfAfterOneAndAHalfSeconds() {
		BootPlayed();
		// Tapping with main_ui 1 open spawns a coin, which still exists at 1.4 s and is gone by
		// 1.6 s.
		Do("TouchManager main_ui 1", "tap", "wait 1.4");
		Assert.NotNull(Obj("Coin(Clone)"));
		Do("wait 0.2");
		Assert.Null(Obj("Coin(Clone)"));
	}

	[Fact]
	public void AnAppearingImageFadesInAfterATenthOfASecond() {
		BootPlayed();
		Image image = Make<Image>("appear");
		image.gameObject.AddComponent<CtrAppearEffect>();
		// Alpha is still 1 at 0.1 s, near half at 0.4 s and back to 1 at 0.8 s.
		Do("wait 0.1");
		Assert.Equal(1f, image.color.a);
		Do("wait 0.3");
		Assert.InRange(image.color.a, 0.4f, 0.6f);
		Do("wait 0.4");
		Assert.Equal(1f, image.color.a);
		// Deactivating the object snaps alpha to 0 at once. Re-enabling it runs the fade again, so
		// 0.2 s later alpha is between 0.3 and 0.5.
		image.gameObject.SetActive(false);
		Assert.Equal(0f, image.color.a);
		image.gameObject.SetActive(true);
		Do("wait 0.2");
		Assert.InRange(image.color.a, 0.3f, 0.5f);
	}

	[Fact]
	public void TheCameraZoomsOnItsThreeEvents() {
		BootPlayed();
		GameObject camera = Obj("bg_camera");
		// SendMessage calls the camera's handler by name. The fruit event eases the zoom toward
		// 0.7, about 0.85 at 0.5 s and there by 1.1 s; the third Assert.Equal argument is the
		// number of decimal places.
		camera.SendMessage("OnGonGetSpicyFruitEvent");
		Do("wait 0.5");
		Assert.InRange(camera.GetComponent<tk2dCamera>().ZoomFactor, 0.84f, 0.86f);
		Do("wait 0.6");
		Assert.Equal(0.7f, camera.GetComponent<tk2dCamera>().ZoomFactor, 3);
		camera.SendMessage("OnGonStopFiringEvent");
		Do("wait 1.1");
		Assert.Equal(1f, camera.GetComponent<tk2dCamera>().ZoomFactor, 3);
		// A new bound or a turn mid-way eases on from where the zoom is.
		camera.SendMessage("OnShowZoomInEvent");
		Do("wait 0.1");
		Assert.InRange(camera.GetComponent<tk2dCamera>().ZoomFactor, 1.06f, 1.08f);
		// Starting from about 1.07, the fruit event pulls the zoom to about 1.0 within 0.1 s.
		// Stop-firing then settles at 1.4 here, not at 1 as in the first round.
		camera.SendMessage("OnGonGetSpicyFruitEvent");
		Do("wait 0.1");
		Assert.InRange(camera.GetComponent<tk2dCamera>().ZoomFactor, 0.99f, 1.01f);
		camera.SendMessage("OnGonStopFiringEvent");
		Do("wait 1.1");
		Assert.Equal(1.4f, camera.GetComponent<tk2dCamera>().ZoomFactor, 3);
	}

	[Theory]
	[InlineData(true, -88.89f)]
	[InlineData(false, 88.89f)]
	public void StartPosMovesByTheScreensExtraWidth(bool left, float x) {
		BootPlayed();
		StartPos pos = Make<StartPos>("pos");
		// aLeft is set before any wait, so the frames that follow already see it. Left gives
		// -88.89 and right +88.89 in local x, checked to one decimal.
		pos.aLeft = left;
		Do("wait 0.1");
		Assert.Equal(x, pos.transform.localPosition.x, 1);
	}

	[Theory]
	[InlineData(0.02f, 0f, 0f, 1f)]
	[InlineData(0.025f, 1f, 0.92156863f, 0.015686275f)]
	[InlineData(0.05f, 1f, 0f, 0f)]
	public void TheFrameRateLabelIsColouredByTheRate(float frame, float r, float g, float b) {
		BootPlayed();
		HUDFPS hud = Make<HUDFPS>("fps");
		hud.style = new GUIStyle();
		// Host.frameTime is the length of each simulated frame, so 0.02, 0.025 and 0.05 s give 50,
		// 40 and 20 frames a second. These show as blue, Unity's yellow and red. The finally puts
		// 0.02 back even if the wait throws.
		Host.frameTime = frame;
		try {
			Do("wait 1");
		} finally {
			Host.frameTime = 0.02f;
		}
		Assert.Equal(new Color(r, g, b, 1f), hud.style.normal.textColor);
		Assert.Empty(Host.errors);
	}

	[Fact]
	public void TheGirlsRequestFillsItsOfferAndEachPopupShowsItsBackdrop() {
		BootPlayed();
		CtrConPop con = Make<CtrConPop>("con");
		// The popup stays inactive while its references are filled and is activated only
		// afterwards, so it comes alive with every field already set.
		con.gameObject.SetActive(false);
		con.Back = Obj("Back");
		con.expl_txt = Make<Text>("expl");
		con.price_txt = Make<Text>("price");
		con.yes_btn_txt = Make<Text>("yes");
		con.img = Make<Image>("img");
		// The sprite list holds one sprite named "mission_girl". SetSort("girl_ask01") must put it
		// on img and set the yes-button label.
		con.ItemSprite.Add(new Sprite { name = "mission_girl" });
		con.gameObject.SetActive(true);
		con.SetSort("girl_ask01");
		Assert.Equal("일단 알았어.", con.yes_btn_txt.text);
		Assert.Equal("mission_girl", con.img.sprite.name);
		Assert.True(Shown("Back"));
		// yes() hides the Back backdrop and deactivates the popup itself.
		con.yes();
		Assert.False(Shown("Back"));
		Assert.False(con.gameObject.activeSelf);
		// Each of these four popups shows Back while it is active and hides it again when
		// deactivated.
		foreach (string popup in new[] { "GivePop", "VoicePop", "ExitPop", "GrimPop" }) {
			Obj(popup).SetActive(true);
			Assert.True(Shown("Back"), popup);
			Obj(popup).SetActive(false);
			Assert.False(Shown("Back"), popup);
		}
		// Opening main_ui 1 hides aCtrAddFunction and earning_out shows it again. Hide on
		// MomentMessagePopObj leaves that popup closed after bomul_sajang.
		Do("TouchManager main_ui 1");
		Assert.False(Shown("aCtrAddFunction"));
		Do("TouchManager earning_out");
		Assert.True(Shown("aCtrAddFunction"));
		Do("UIManager bomul_sajang", "MomentMessagePopObj Hide");
		Assert.False(Shown("MomentMessagePopObj"));
	}
}
