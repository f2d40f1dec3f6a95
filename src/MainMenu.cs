/*
 * Runs the main menu. Start restores the sound, ad-removal and control-scheme states from
 * PlayerPrefs, then shows a StartApp splash and an AdMob medium rectangle. On return from
 * gameplay, Update shows a loading panel and an interstitial. Each panel handler swaps the current
 * banner for one named for that panel, and the remaining handlers toggle music, pick a control
 * scheme or open external pages.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;
using StartApp;
public class MainMenu : MonoBehaviour {
	public GameObject settingsPanel;
	public GameObject rateUsPanel;
	/// <summary>
	/// SoundOn is visible while audio is muted and SoundOff while it plays, so each shows the
	/// action still available.
	/// </summary>
	public GameObject SoundOn,SoundOff;
	public Image bar;
	public GameObject loadingPanel,removeAds;
	/// <summary>
	/// The selected scheme's button is made non-interactable and the other two interactable.
	/// </summary>
	public Button steer1,btn1,tilt1;

		
	void Start () {

				Time.timeScale = 1;
				// SoundOnFunc and SoundOffFunc keep these two keys opposite. If neither is set,
				// the buttons keep their scene defaults.
				if (PlayerPrefs.GetInt ("MusicOff") == 1) {
						AudioListener.pause = true;
						SoundOn.SetActive (true);
						SoundOff.SetActive (false);

				}
				if (PlayerPrefs.GetInt ("MusicOn") == 1) {
						AudioListener.pause = false;
						SoundOn.SetActive (false);
						SoundOff.SetActive (true);

				}
		// This check reads "ads", while LevelManager.Pause reads "ads1".
		if (PlayerPrefs.GetInt ("ads") == 1) {
			removeAds.SetActive(false);
		}

		// If more than one key were 1, the later check would win, str over bttn over tilt. The
		// setters below write exactly one of them as 1.
		if(PlayerPrefs.GetInt("tilt")==1){
				tilt1.interactable=false;
				steer1.interactable=true;
				btn1.interactable=true;
			}
			if(PlayerPrefs.GetInt("bttn")==1){
				btn1.interactable=false;
				tilt1.interactable=true;
				steer1.interactable=true;
			}
			if(PlayerPrefs.GetInt("str")==1){
				steer1.interactable=false;
				tilt1.interactable=true;
				btn1.interactable=true;
			}







StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();
StartApp.StartAppWrapper.showSplash();


		Admob.Instance().initAdmob("ADMOB_BANNER_ID","ADMOB_INTERSTITIAL_ID");
		Admob.Instance().loadInterstitial();

		Admob.Instance().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.TOP_LEFT , 0, "mainAd1");
	}
	
	
	void Update () {
		// OnMainMenuClicked stays true until an interstitial is actually shown, so the panel is
		// turned on and AdMob is checked every frame until one is ready.
		if (LevelManager.OnMainMenuClicked || CamRotation.CarBack) {
			loadingPanel.SetActive(true);
						if (Admob.Instance ().isInterstitialReady ()) {
								Debug.Log ("intersatioal");
								Admob.Instance().showInterstitial();
								LevelManager.OnMainMenuClicked = false;
						}
				}
		// Once the bar is full, this hides the panel in the same frame it is turned on above. The
		// bar grows by 0.003 per frame, so it fills in about 333 frames.
		if (bar.fillAmount >= 1) {
			loadingPanel.SetActive(false);
		}
		if (loadingPanel.activeInHierarchy) {
			bar.fillAmount = bar.fillAmount + 0.003f;
		}
	}
	public void play(){
		Admob.Instance().removeBanner ("mainAd1");
		Admob.Instance().removeNativeBanner ("mainAd2");
		Application.LoadLevel ("CarSelection");
	}
	public void MoreGames(){
		Application.OpenURL ("https://play.google.com/store/search?q=examplestudio&c=apps");
	}
	/// <summary>
	/// Swaps mainAd1 for SettingAd1 while settings are open; CloseSettings swaps them back.
	/// </summary>
	public void OpenSettings(){
				Admob.Instance().removeBanner ("mainAd1");
			Admob.Instance().removeNativeBanner ("mainAd2");
				Admob.Instance().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.TOP_LEFT, 0, "SettingAd1");

				settingsPanel.SetActive (true);	
		}
	public void CloseSettings(){
				settingsPanel.SetActive (false);
			Admob.Instance().removeBanner ("SettingAd1");

				Admob.Instance().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.TOP_LEFT, 0, "mainAd1");
		}
	public void SoundOnFunc(){
		AudioListener.pause = false;
		PlayerPrefs.SetInt ("MusicOff", 0);
		PlayerPrefs.SetInt ("MusicOn", 1);
		SoundOn.SetActive (false);
		SoundOff.SetActive (true);
	}
	public void SoundOffFunc(){
		AudioListener.pause = true;
		PlayerPrefs.SetInt ("MusicOff", 1);
		PlayerPrefs.SetInt ("MusicOn", 0);
		SoundOn.SetActive (true);
		SoundOff.SetActive (false);
	}
	public void rateYes(){
				Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.carparking");
				// Sets "Car4" to 1, then closes the panel through rateNo, which also restores the
				// main banner.
				PlayerPrefs.SetInt ("Car4", 1);
				rateNo ();
		}
	public void rateNo(){
				rateUsPanel.SetActive (false);
								
		Admob.Instance().removeBanner ("RateAd1");
		Admob.Instance().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.TOP_LEFT, 0, "mainAd1");
		}
	public void rateUs(){
		Admob.Instance().removeBanner ("mainAd1");
		Admob.Instance().removeNativeBanner ("mainAd2");
				Admob.Instance().showBannerRelative (admob.AdSize.MediumRectangle, admob.AdPosition.TOP_LEFT, 0, "RateAd1");

				rateUsPanel.SetActive (true);
		}
	public void PrivacyLink(){

		Application.OpenURL ("http://studio.example/p/privacy-policy.html");

		}
	/// <summary>
	/// tiltt, steer and buttons each write all three keys so that exactly one is 1, matching the
	/// checks in Start.
	/// </summary>
	public void tiltt(){
			PlayerPrefs.SetInt("tilt",1);
			PlayerPrefs.SetInt("bttn",0);
			PlayerPrefs.SetInt("str",0);
			tilt1.interactable=false;
			steer1.interactable=true;
			btn1.interactable=true;
		}
	public void steer(){
			PlayerPrefs.SetInt("str",1);
			PlayerPrefs.SetInt("tilt",0);
			PlayerPrefs.SetInt("bttn",0);
						steer1.interactable=false;
			tilt1.interactable=true;
			btn1.interactable=true;
		}
	public void buttons(){
			PlayerPrefs.SetInt("bttn",1);
			PlayerPrefs.SetInt("tilt",0);
			PlayerPrefs.SetInt("str",0);
			btn1.interactable=false;
			tilt1.interactable=true;
						steer1.interactable=true;
		}
}
