/*
 * Starts the ad and analytics plugins, preloads an interstitial ad and handles the back key. With
 * GivePop open it only warns; otherwise it may show the interstitial and then opens the exit
 * popup. Exit saves through a coroutine and then quits, and the remaining methods load scenes or
 * set Time.timeScale.
 */
using UnityEngine;
using System.Collections;
using com.tnkfactory.ad;
using GoogleMobileAds.Api;

public class GameStateContainer
{
	public enum GameState
	{
		Ready, //준비
		Play, //시작
		Pause, //Pause
		End  //종료
	}
}

public class GameManager : MonoBehaviour
{
	public GameObject ExitPop;
	public GameObject GivePop;
	public GameObject MomentMessagePopObj;
	private InterstitialAd interstitial;

	/// <summary>
	/// Plugin setup runs in Awake so that it comes before the session start in Start, which Unity
	/// calls later.
	/// </summary>
	void Awake() {
		IgaworksUnityAOS.IgaworksUnityPluginAOS.InitPlugin();
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startApplication();
		
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Adpopcorn.setClientRewardEventListener();
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Adpopcorn.setAdpopcornOfferwallEventListener();

	}

	void Start() {
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.startSession();

		// The device's unique identifier is used as the user name before points are queried.
		TnkAd.Plugin.Instance.setUserName(SystemInfo.deviceUniqueIdentifier);
		TnkAd.Plugin.Instance.queryPoint("tnkhandler");


		// Loaded at Start so it can be ready by the first back press. LateUpdate checks IsLoaded,
		// and ExitPop still opens when the ad is not loaded.
		interstitial = new InterstitialAd("ADMOB_INTERSTITIAL_AD_UNIT_ID");
		AdRequest.Builder builder = new AdRequest.Builder();
		AdRequest request = builder.Build();
		interstitial.LoadAd(request);

	}

	public void Init()
	{

	}

	void LateUpdate(){
		// GetKeyDown is true only on the frame the key goes down, so holding back acts once.
		if(Input.GetKeyDown(KeyCode.Escape)){
			if(GivePop.activeSelf){
				SoundManager.GetInstance.PlaySound("not_money", false);
				MomentMessagePopObj.SetActive(true);
				MomentMessagePopObj.SendMessage("SetText", "멤버의 요구를 들어주고, 종료하세요. 강제종료하시면 데이터를 손실할수 있습니다.");
			}else {
				if(!GameVar.NO_ADS && interstitial.IsLoaded()){
					interstitial.Show();
				}
				ExitPop.SetActive(true);
			}
		}
	}

	public void Exit(){
		SoundManager.GetInstance.PlaySound("button", false);
		StartCoroutine(ExitRoutine());
	}

	IEnumerator ExitRoutine() {
		// Waits for SaveRoutine to finish, so the session ends and GameVar.Save runs before
		// Application.Quit.
		yield return StartCoroutine(SaveRoutine());
		
		Application.Quit();
	}
	
	IEnumerator SaveRoutine()
	{
		Debug.Log("endsession");
		IgaworksUnityAOS.IgaworksUnityPluginAOS.Common.endSession();

		GameVar.Save();
		yield return null;
	}

    public void GameOver()
    {
    }

	public void LobbyGo(){
		Application.LoadLevel("mainlobby");
	}

	public void Replay()
	{
		// timeScale is global and survives scene loads, so Replay undoes a Pause before loading.
		Time.timeScale = 1.0f;
		Application.LoadLevel("AdventurePlayScene");
	}

	public void MainGo()
	{
		Application.LoadLevel("IntroScene");
	}

	public void Pause()
	{
		Time.timeScale = 0.0f;
	}

	public void UnPause()
	{
		Time.timeScale = 1.0f;
	}

    void OnApplicationFocus()
    {
    }

    void OnApplicationQuit()
    {
    }
}
