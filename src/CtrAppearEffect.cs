/*
 * Fades this object's Image from fully transparent to opaque white over half a second (alpha grows
 * by 2 per second). The first fade starts 0.1 s after Start, and each later re-enable restarts it
 * at once.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class CtrAppearEffect : MonoBehaviour {

	Color color = new Color(1,1,1,0);

	Image imag;
	float alpha;
	int lightness;

	/// <summary>
	/// Three states: 0 waits for the Delay coroutine, -1 is fading in, and 1 means the fade has
	/// finished.
	/// </summary>
	int e_index = 1;

	// Use this for initialization
	void Start () {

		imag = transform.GetComponent<Image>();

		StartCoroutine(Delay(0.1f));
	}

	/// <summary>
	/// Resets alpha to zero and arms the fade, so the next enable fades in again without waiting
	/// for Delay.
	/// </summary>
	void OnDisable(){
		alpha = 0f;
		color.a = alpha;
		imag.color = color;
		lightness = -1;
	}

	void LateUpdate () {
		if(lightness == -1){
			alpha += 2 * Time.deltaTime;
			if(alpha >= 1 ){
				alpha = 1;
				color.a = alpha;
				imag.color = color;
				lightness = 1;
			} else {
				color.a = alpha;
				imag.color = color;
			}
		}
	}

	IEnumerator Delay(float d){
		yield return new WaitForSeconds(d);
		lightness = -1;
	}

}
