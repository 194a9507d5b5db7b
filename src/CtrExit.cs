/*
 * Controls a popup panel with a backdrop: enabling the panel shows the backdrop and disabling it
 * hides the backdrop. Each button handler plays the click sound, then either closes the panel or
 * opens an external store page.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CtrExit : MonoBehaviour
{
    public GameObject Back;
    void OnEnable()
    {
        Back.SetActive(true);
    }
    void OnDisable()
    {
        // Unity's overloaded null check also catches a backdrop that was already destroyed, as can
        // happen when the scene unloads.
        if (Back != null)
        {
            Back.SetActive(false);
        }
    }
    public void no()
    {
        SoundManager.GetInstance.PlaySound("button", false);
        // Deactivating this object runs OnDisable, which hides the backdrop too.
        gameObject.SetActive(false);
    }
    public void link01()
    {
        SoundManager.GetInstance.PlaySound("button", false);
        // The platform opens the address outside the app.
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app01&hl=ko");
    }
    public void link02()
    {
        SoundManager.GetInstance.PlaySound("button", false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app02");
    }
    public void link03()
    {
        SoundManager.GetInstance.PlaySound("button", false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app03");
    }
    public void link04()
    {
        SoundManager.GetInstance.PlaySound("button", false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app04");
    }
    public void link05()
    {
        SoundManager.GetInstance.PlaySound("button", false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app05");
    }
    public void link0101()
    {
        SoundManager.GetInstance.PlaySound("button", false);
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.app05");
    }
}
