using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's two scenes in code, in place of Unity's scene and prefab files: each object
/// carries the scripts that the scene gives it, and the scripts' public fields point at the
/// objects named after them.
/// </summary>
public static class Scenes {
	static readonly string[] Sprites = { "architecture", "dancer_level", "guchung_level", "hunt_01", "hunt_02", "trainner_level" };

	/// <summary>
	/// What the start does before the first command: loads the save, registers the SoundManager
	/// resource and the two scenes, loads LifeScene and runs its first frame.
	/// </summary>
	public static void Boot() {
		GameVar.Load();
		Host.RegisterResource("Prefabs/SoundManager", SoundManagerPrefab());
		Host.RegisterScene("LifeScene", Life);
		Host.RegisterScene("StreetScene", Street);
		Application.LoadLevel("LifeScene");
		Host.Frame();
		Host.Frame();
	}

	static GameObject SoundManagerPrefab() {
		SoundManager manager = Host.Prefab("SoundManager").AddComponent<SoundManager>();
		foreach (string s in new[] { "bear_touch", "nogada" }) manager.PitchSoundList.Add(Sound(s));
		foreach (string s in new[] { "button", "not_money", "clear", "hi", "door_home", "fever", "ring" }) manager.NormalSoundList.Add(Sound(s));
		return manager.gameObject;
	}

	/// <summary>A blank placeholder sound.</summary>
	static GameObject Sound(string name) {
		GameObject o = Host.Prefab(name);
		o.AddComponent<AudioSource>();
		return o;
	}

	static void Life() {
		Builder s = new Builder();
		GameObject gm = s.Named("GameManager");
		gm.tag = "gamemanager";
		gm.AddComponent<GameManager>();
		gm.AddComponent<AutoSave>();

		GameObject tm = s.Named("TouchManager");
		tm.tag = "touch_manager";
		TouchManager touch = tm.AddComponent<TouchManager>();
		foreach (string work in new[] { "Bear", "Kok", "Drive", "Company", "Sajang" }) s.Child<tk2dSprite>(s.Named(work), "img");
		foreach (string n in new[] { "01", "02", "03", "04" }) s.Obj(n, s.Named("Bear")).SetActive(false);
		s.Child<tk2dTextMesh>(s.Named("StarGroup"), "besu");
		s.Child<Text>(s.Add<CtrTalkBox>("TalkBox").gameObject, "txt");
		GameObject coin = Host.Prefab("Coin");
		coin.AddComponent<Coin>();
		coin.AddComponent<Rigidbody2D>();
		touch.Coin = coin;

		// After TouchManager, whose Start sets the current floor that UIManager's Start shows.
		s.Add<UIManager>("UIManager");
		tk2dCamera cam = s.Add<tk2dCamera>("bg_camera");
		cam.gameObject.AddComponent<CtrlCamZoomMove>().aTk2dZoomCam = cam;

		GameObject pm = s.Named("PlaceManager");
		pm.tag = "place_manager";
		pm.AddComponent<PlaceManager>();
		s.Add<StoryManager>("StoryManager");
		EarningManager earning = s.Add<EarningManager>("EarningManager");
		s.Add<CtrFloorBtn>("floor_obj");

		CtrGrimPop grim = s.Add<CtrGrimPop>("GrimPop");
		grim.aTouchManager = touch;
		grim.aEarningManager = earning;
		grim.ItemSprite.AddRange(Placeholders());

		s.Add<CtrCheckPop>("MomentMessagePopObj").gameObject.AddComponent<CtrAddFunction>();
		s.Add<CtrGivePop>("GivePop");
		s.Add<CtrVoicePop>("VoicePop");
		s.Add<CtrExit>("ExitPop");
		s.Add<CtrUpgradeScroll>("UpgradeScroll");
		CtrWastObj waste = s.Add<CtrWastObj>("WasteObj");
		waste.GroundScroll = s.Child<CtrPlaceScroll>(waste.gameObject, "GroundScroll").gameObject;
		waste.JewarlyScroll = s.Child<CtrBomulScroll>(waste.gameObject, "JewarlyScroll").gameObject;
		waste.MeScroll = s.Obj("MeScroll", waste.gameObject);
		waste.JewarlyScroll.SetActive(false);
		waste.MeScroll.SetActive(false);

		s.WireAll();
		s.Hide("MomentMessagePopObj", "GivePop", "VoicePop", "ExitPop", "GrimPop", "TalkBox", "NoticePop", "Back",
			"EarningBG", "EarnText", "earning_btn_group", "StarGroup", "CounterText", "CounterTextG", "UpgradeScroll",
			"ItemScroll", "WasteObj", "MissionObj", "LeftScrollBG", "RightScrollBG", "RightScrollBG01", "x_upgrade_btn",
			"cut01", "cut02", "feel", "WeddingCut", "HealthBox");
	}

	static void Street() {
		Builder s = new Builder();
		GameObject street = s.Named("CtrSteet");
		street.tag = "street_manager";
		street.AddComponent<CtrSteet>();
		s.Add<tk2dSprite>("landmark");
		s.Add<CtrStreepSelectPop>("SelectPop");
		GameObject message = s.Add<CtrCheckPop>("MomentMessagePop").gameObject;
		message.AddComponent<CtrAddFunction>();
		foreach (string name in new[] { "GrimPop", "GrimPop01" }) {
			CtrGrimPop pop = s.Add<CtrGrimPop>(name);
			pop.MomentMessagePopObj = message;
			pop.ItemSprite.AddRange(Placeholders());
		}
		s.WireAll();
		s.Hide("GrimPop", "GrimPop01", "SelectPop", "MomentMessagePop", "Back", "RoadCasting_img", "HealthBox",
			"Bangtongwii", "PD", "Dancer", "Load", "Guchung");
	}

	/// <summary>Blank placeholder sprites under the names the popups ask for.</summary>
	static IEnumerable<Sprite> Placeholders() {
		return Sprites.Select(n => new Sprite { name = n });
	}

	class Builder {
		// The popups' managers are set by hand where the scene has them (the street has none).
		static readonly string[] ByHand = { "aTouchManager", "aEarningManager" };
		readonly Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

		public GameObject Obj(string name, GameObject parent) {
			GameObject o = new GameObject(name);
			if (parent != null) o.transform.parent = parent.transform;
			else named[name] = o;
			return o;
		}

		/// <summary>One name is one object of the scene.</summary>
		public GameObject Named(string name) {
			GameObject o;
			return named.TryGetValue(name, out o) ? o : Obj(name, null);
		}

		public T Add<T>(string name) where T : Component, new() { return Named(name).AddComponent<T>(); }
		public T Child<T>(GameObject parent, string name) where T : Component, new() { return Obj(name, parent).AddComponent<T>(); }

		/// <summary>
		/// Sets every unset public reference field of every script: a Text, img or lock field to
		/// the script's own child of that name, any other to the scene's object of that name, each
		/// made plain, with the field's component type, where it is missing.
		/// </summary>
		public void WireAll() {
			foreach (MonoBehaviour b in Host.Live().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList()) {
				foreach (FieldInfo f in b.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)) {
					if (!typeof(UnityEngine.Object).IsAssignableFrom(f.FieldType) || f.GetValue(b) as UnityEngine.Object != null || ByHand.Contains(f.Name)) continue;
					bool own = f.FieldType == typeof(Text) || f.Name == "img" && b is CtrGrimPop || f.Name.StartsWith("lock");
					GameObject o = own ? Obj(f.Name, b.gameObject) : Named(f.Name);
					f.SetValue(b, f.FieldType == typeof(GameObject) ? o : Part(o, f.FieldType));
				}
			}
		}

		static object Part(GameObject o, Type type) {
			if (type == typeof(Transform)) return o.transform;
			return o.components.FirstOrDefault(type.IsInstanceOfType)
				?? typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(o, null);
		}

		public void Hide(params string[] names) {
			foreach (string n in names) Host.Live().Find(o => o.name == n).SetActive(false);
		}
	}
}
