// Replacement for AutoFade, the scene-fade script: it loads the level. The fade itself is drawing,
// which nothing renders here.
using UnityEngine;

public static class AutoFade {
	public static void LoadLevel(string level, float fadeOutTime, float fadeInTime, Color color) {
		Application.LoadLevel(level);
	}
}
