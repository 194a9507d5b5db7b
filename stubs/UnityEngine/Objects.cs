// Stand-in for the Unity engine (UnityEngine): objects, components and behaviours, as far as the
// game's scripts call them. Unity is not on these machines; Host.cs runs these objects in its place.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		static bool Dead(Object o) { return (object)o == null || o.destroyed; }

		// As in Unity, a destroyed object compares equal to null.
		public static bool operator ==(Object a, Object b) { return Dead(a) ? Dead(b) : !Dead(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object other ? this == other : o == null && destroyed; }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object Copy() { return (Object)MemberwiseClone(); }

		public static Object Instantiate(Object original) { return Host.Clone(original, null); }
		/// <summary>
		/// The rotation argument is ignored and the copy gets only the position, while Unity also
		/// sets its rotation.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) { return Host.Clone(original, position); }
		public static void Destroy(Object obj) { Host.DestroyLater(obj, 0f); }
		public static void Destroy(Object obj, float t) { Host.DestroyLater(obj, t); }
		public static void DontDestroyOnLoad(Object target) { Host.Owner(target).kept = true; }
		public static Object FindObjectOfType(Type type) { return Host.FindObjectOfType(type); }
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		internal bool active = true, kept, asset;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; }

		public GameObject(string name) {
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			components.Add(transform);
			Host.Created(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public void SetActive(bool value) { Host.SetActive(this, value); }

		public T GetComponent<T>() {
			foreach (Component c in components) {
				if (c is T found) return found;
			}
			return default(T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T c = new T { gameObject = this, name = name };
			components.Add(c);
			Host.Added(c);
			return c;
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }

		public void SendMessage(string methodName) { Host.SendMessage(this, methodName, new object[0]); }
		public void SendMessage(string methodName, object value) { Host.SendMessage(this, methodName, new[] { value }); }

		public static GameObject FindGameObjectWithTag(string tag) {
			// Any tag is accepted here, and one that no live object has gives null, unlike Unity,
			// which throws for a tag that is not defined.
			return Host.Live().Find(o => o.tag == tag && o.activeInHierarchy);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
	}

	public class Transform : Component {
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;

		/// <summary>
		/// World position here is the sum of the parents' local positions with no rotation or
		/// scale, both of which Unity's Transform applies.
		/// </summary>
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				if ((object)parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if ((object)value != null) value.children.Add(this);
			}
		}

		public void Translate(Vector3 translation) { position = position + translation; }
		public Transform FindChild(string n) { return Find(n); }
		/// <summary>
		/// Only a direct child's exact name matches here, while Unity's Find also takes a
		/// slash-separated path through descendants.
		/// </summary>
		public Transform Find(string n) { return children.Find(c => c.gameObject.name == n); }
	}

	public class MonoBehaviour : Component {
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartRoutine(this, routine); }

		public Coroutine StartCoroutine(string methodName) {
			return Host.StartRoutine(this, Host.Call(this, methodName, new object[0]) as IEnumerator);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate) {
			Host.invokes.Add(new Host.Repeat { owner = this, method = methodName, at = Time.time + time, rate = repeatRate });
		}

		public void CancelInvoke(string methodName) {
			Host.invokes.RemoveAll(r => (object)r.owner == this && r.method == methodName);
		}
	}

	public class YieldInstruction {
	}

	public sealed class WaitForSeconds : YieldInstruction {
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal object waitFor;
		internal float wakeAt;
		internal int wakeFrame;
		internal bool done;
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute {
	}
}

namespace UnityEngine.SceneManagement {
}
