/*
 * Popup panel that shows its backdrop and raises the shared GameVar.GIVEPOP flag while active, and
 * displays caller-supplied text through SetText.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CtrGivePop : MonoBehaviour
{
    public GameObject Back;
    public Text txt;
    void OnEnable()
    {
        Back.SetActive(true);
        GameVar.GIVEPOP = true;
    }
    void OnDisable()
    {
        GameVar.GIVEPOP = false;
        if (Back != null)
        {
            Back.SetActive(false);
        }
    }

    public void SetText(string s)
    {
        txt.text = s;
    }
}
