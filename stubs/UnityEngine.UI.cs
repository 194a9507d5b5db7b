// Stand-in for Unity's UI package (UnityEngine.UI): the Text and Image parts that the scripts set.
using UnityEngine;

namespace UnityEngine.UI {

	public class Text : Component {
		public string text;
	}

	public class Image : Component {
		public Color color = Color.white;
		public Sprite sprite;
	}
}
