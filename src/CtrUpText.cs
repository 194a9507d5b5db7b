/*
 * Floating text that rises at 300 units per second and destroys its own object two seconds after
 * Awake; SetText replaces the TextMesh text.
 */
using UnityEngine;
using System.Collections;

public class CtrUpText : MonoBehaviour
{
	Transform t;
    Vector3 temp;
    TextMesh PointText;

    void Awake()
    {
        t = transform;
        PointText = t.GetComponent<TextMesh>();

        StartCoroutine(DTime());

    }

    void Update()
    {
        temp.y = t.position.y + ((300f) * Time.smoothDeltaTime);
        temp.x = t.position.x;
        temp.z = t.position.z;
        t.position = temp;
    }
    IEnumerator DTime()
    {
        yield return new WaitForSeconds(2);
        Destroy(t.gameObject);
    }
	
    public void SetText (string a)
    {
        gameObject.GetComponent<TextMesh>().text = a;
    }
}
