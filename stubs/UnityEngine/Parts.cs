// Part of the Unity engine stand-in: the built-in components and assets that the game's scripts
// call. Nothing is drawn, simulated or heard here; each part keeps the state that it is given.
namespace UnityEngine {

	public class Camera : Component {
		/// <summary>The middle of the screen maps to the camera's own position.</summary>
		public Vector3 ScreenToWorldPoint(Vector3 p) {
			return transform.position + new Vector3(p.x - Screen.width / 2f, p.y - Screen.height / 2f, p.z);
		}
	}

	public struct RaycastHit2D {
	}

	/// <summary>No colliders exist in this stand-in, so a ray hits nothing.</summary>
	public static class Physics2D {
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) { return new RaycastHit2D(); }
	}

	public class Rigidbody2D : Component {
		internal Vector2 force;
		public void AddForce(Vector2 f) { force = force + f; }
	}

	/// <summary>Plays for its clip's length (0 for a blank placeholder), or until stopped when looping.</summary>
	public class AudioSource : Component {
		public bool loop;
		public float volume = 1f;
		public float pitch = 1f;
		internal float length, startedAt;
		bool playing;

		public void Play() {
			playing = true;
			startedAt = Time.time;
		}

		public void Stop() { playing = false; }
		public bool isPlaying { get { return playing && (loop || Time.time - startedAt < length); } }
	}

	public static class AudioListener {
		public static float volume = 1f;
	}

	public class Animation : Component {
		internal int plays;
		internal string queued;
		public void Play() { plays++; }
		public void PlayQueued(string animation) { queued = animation; }
	}

	public class ParticleSystem : Component {
		internal int plays;
		public void Play() { plays++; }
	}

	public class TextMesh : Component {
		public string text;
	}

	public class Sprite : Object {
	}

	public class Texture : Object {
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIStyle {
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI {
		/// <summary>Nothing is drawn here.</summary>
		public static void Label(Rect position, string text, GUIStyle style) {
		}
	}
}
