// Stand-in for 2D Toolkit (tk2d), the sprite and text plug-in: the members that the scripts call.
// Nothing is drawn; each part keeps what it is told to show.
using UnityEngine;

public class tk2dCamera : MonoBehaviour {
	public float ZoomFactor = 1f;
}

public class tk2dSprite : MonoBehaviour {
	public Color color = Color.white;
	internal string spriteName;

	public void SetSprite(string name) { spriteName = name; }
}

public class tk2dTextMesh : MonoBehaviour {
	public string text;
}

public class tk2dSpriteAnimator : MonoBehaviour {
	internal string clip;

	public void Play(string name) { clip = name; }
}
