/*
 * Starts a gameplay scene by turning on the one level object chosen by the saved mode and level
 * number. It holds time at zero while the instruction panel is showing, sets up several ad
 * networks and shows a bottom banner. Button handlers then drive the scene. ok starts play, Pause
 * freezes time and audio and tries one interstitial, and Resume undoes Pause. onMainMenu, Restart
 * and Next clear named ad views and then load another scene. State is shared through the
 * PlayerPrefs keys "Mode", "1Level", "2Level" and "ads1", and through static flags on Paths,
 * GameComplete and this class.
 */
using UnityEngine;
using admob;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.Advertisements;
using StartApp;
public class LevelManager : MonoBehaviour {
/// <summary>
/// Indexed by the saved level number minus one, so it needs ten entries for levels 1–10. A saved
/// number outside 1–10 turns on no level.
/// </summary>
public GameObject[] levels;
	/// <summary>
	/// MainMenu.Update reads this flag to show its loading panel and an interstitial, and clears it
	/// once an interstitial is shown. Start resets it to false for each new gameplay scene.
	/// </summary>
	public static bool OnMainMenuClicked;
	public GameObject instructionPanel;
	public GameObject pausePanel;
/// <summary>
/// Set true in Start and false by whichever branch Pause takes, so repeated pauses in one scene
/// load try an interstitial only once.
/// </summary>
bool adBool;
	void Start () {
adBool=true;
			OnMainMenuClicked = false;

		//Mode 1
		if (PlayerPrefs.GetInt ("Mode")==1) {

				// For example, Mode 1 with "1Level" 3 turns on levels[2] alone. Only level 1 also
				// opens the instruction panel.
				if(PlayerPrefs.GetInt("1Level")==1){
						levels[0].SetActive(true);
						instructionPanel.SetActive(true);
				}
				if(PlayerPrefs.GetInt("1Level")==2){
					levels[1].SetActive(true);
				}
				if(PlayerPrefs.GetInt("1Level")==3){
					levels[2].SetActive(true);
				}
				if(PlayerPrefs.GetInt("1Level")==4){
					levels[3].SetActive(true);
				}
				if(PlayerPrefs.GetInt("1Level")==5){
					levels[4].SetActive(true);
				}
				if(PlayerPrefs.GetInt("1Level")==6){
					levels[5].SetActive(true);
				}
				if(PlayerPrefs.GetInt("1Level")==7){
					levels[6].SetActive(true);
				}
				if(PlayerPrefs.GetInt("1Level")==8){
					levels[7].SetActive(true);
				}
				if(PlayerPrefs.GetInt("1Level")==9){
					levels[8].SetActive(true);
				}
				if(PlayerPrefs.GetInt("1Level")==10){
					levels[9].SetActive(true);
				}
		}


//Mode 2
		if (PlayerPrefs.GetInt ("Mode")==2) {
			
			// Mode 2 reads "2Level" but uses the same levels array, so both modes share the level
			// objects. The one difference shown is the extra 30 seconds that Paths adds in Mode 2.
			if(PlayerPrefs.GetInt("2Level")==1){
				levels[0].SetActive(true);
				instructionPanel.SetActive(true);
			}
			if(PlayerPrefs.GetInt("2Level")==2){
				levels[1].SetActive(true);
			}
			if(PlayerPrefs.GetInt("2Level")==3){
				levels[2].SetActive(true);
			}
			if(PlayerPrefs.GetInt("2Level")==4){
				levels[3].SetActive(true);
			}
			if(PlayerPrefs.GetInt("2Level")==5){
				levels[4].SetActive(true);
			}
			if(PlayerPrefs.GetInt("2Level")==6){
				levels[5].SetActive(true);
			}
			if(PlayerPrefs.GetInt("2Level")==7){
				levels[6].SetActive(true);
			}
			if(PlayerPrefs.GetInt("2Level")==8){
				levels[7].SetActive(true);
			}
			if(PlayerPrefs.GetInt("2Level")==9){
				levels[8].SetActive(true);
			}
			if(PlayerPrefs.GetInt("2Level")==10){
				levels[9].SetActive(true);
			}
		}





		// Time runs and the countdown is released only when no instructions are on screen.
		// Otherwise a timeScale of 0 holds physics and deltaTime-driven code still until ok() is
		// called.
		if (instructionPanel.activeInHierarchy == false) {
			Time.timeScale=1;
			instructionPanel.SetActive (false);
	Paths.timerStop=false;
		} else {
			
		Time.timeScale=0;
		}




		//intertialinit
		
		Admob.Instance().initAdmob("ADMOB_BANNER_ID","ADMOB_INTERSTITIAL_ID");
		// Interstitials are preloaded here so that Pause has something ready to show at once.
		Admob.Instance().loadInterstitial();

		//unityinit
		
		Advertisement.Initialize("UNITY_ADS_GAME_ID");

		//applovin


		AppLovin.InitializeSdk ();
AppLovin.SetSdkKey("APPLOVIN_SDK_KEY");
AppLovin.PreloadInterstitial ();



// Heyzap and StartApp are started and fetched here as well, because Pause falls back through them
// in turn.
Heyzap.HeyzapAds.Start("HEYZAP_PUBLISHER_ID",HeyzapAds.FLAG_NO_OPTIONS); 
Heyzap.HZInterstitialAd.Fetch();




//Startapp

StartApp.StartAppWrapper.init();
StartApp.StartAppWrapper.loadAd();


//AdMob
		Admob.Instance().showBannerRelative (admob.AdSize.Banner, admob.AdPosition.BOTTOM_CENTER, 0, "gameAd1");



	}
	

	void Update () {

	}
	/// <summary>
	/// Closes the instruction panel and does what Start does when no panel is up: it restores time
	/// and lets Paths count down.
	/// </summary>
	public void ok(){
			Time.timeScale=1;
			instructionPanel.SetActive (false);
					Paths.timerStop=false;
	}

	/// <summary>
	/// Removes the completion, fail and pause ad views by name. It then sets the shared flags
	/// before loading "MainMenu", so the menu sees OnMainMenuClicked on its first Update. Audio is
	/// unpaused here because Pause may have muted it.
	/// </summary>
	public void onMainMenu(){

		
		Admob.Instance().removeNativeBanner ("CompBanner1");
		Admob.Instance().removeNativeBanner ("CompBanner2");
		Admob.Instance().removeNativeBanner ("compAd1");
		
		
		Admob.Instance().removeBanner ("FailBanner1");
		Admob.Instance().removeNativeBanner ("FailBanner2");
		Admob.Instance().removeNativeBanner ("FailAd1");
		
		
		Admob.Instance ().removeNativeBanner ("PauseBanner1");
		Admob.Instance().removeNativeBanner ("PauseBanner2");
		Admob.Instance().removeNativeBanner ("PauseAd1");



		GameComplete.levelComp=true;
		OnMainMenuClicked = true;
				Application.LoadLevel ("MainMenu");
		AudioListener.pause = false;
}
	/// <summary>
	/// Reloads the current scene by index. The new LevelManager reads the same saved level, so the
	/// same level is replayed.
	/// </summary>
	public void Restart(){

		
		
		Admob.Instance().removeNativeBanner ("CompBanner1");
		Admob.Instance().removeNativeBanner ("CompBanner2");
		Admob.Instance().removeNativeBanner ("compAd1");
		
		
		Admob.Instance().removeBanner ("FailBanner1");
		Admob.Instance().removeNativeBanner ("FailBanner2");
		Admob.Instance().removeNativeBanner ("FailAd1");
		
		
		Admob.Instance ().removeNativeBanner ("PauseBanner1");
		Admob.Instance().removeNativeBanner ("PauseBanner2");
		Admob.Instance().removeNativeBanner ("PauseAd1");

		AudioListener.pause = false;
		GameComplete.levelComp=true;
				Application.LoadLevel (Application.loadedLevel);
		Admob.Instance().showBannerRelative (admob.AdSize.Banner, admob.AdPosition.BOTTOM_CENTER, 0, "gameAd1");

}
	/// <summary>
	/// Freezes time and audio and swaps the bottom banner for a 280x270 native ad. Unless "ads1" is
	/// 1, it then tries Unity Ads, Heyzap and AppLovin in that order, falling back to StartApp.
	/// Whichever network is shown is fetched again for later.
	/// </summary>
	public void Pause(){
		Time.timeScale=0;
		Admob.Instance().removeBanner ("gameAd1");
		AudioListener.pause=true;
		pausePanel.SetActive (true);
Admob.Instance().showNativeBannerRelative (new AdSize(280, 270), AdPosition.TOP_LEFT, 0, "ADMOB_NATIVE_AD_ID", "PauseAd1");
		if (adBool && PlayerPrefs.GetInt("ads1")!=1) {
						
						if (Advertisement.IsReady ()) {
			Advertisement.Show ();
			adBool = false;
						} else if (HZInterstitialAd.IsAvailable ()) {
			HZInterstitialAd.Show ();
			HZInterstitialAd.Fetch ();
			adBool = false;
		
						} else if (AppLovin.IsPreloadedInterstitialVideo ()) {
			AppLovin.ShowInterstitial ();
			AppLovin.PreloadInterstitial ();
			adBool = false;
		
						} else {
			
			StartApp.StartAppWrapper.showAd();
						  StartApp.StartAppWrapper.loadAd();
			adBool=false;

		}
				}
}
	/// <summary>
	/// Reverses Pause: it removes the pause ad views, restores time and audio, and puts the bottom
	/// banner back.
	/// </summary>
	public void Resume(){

		Admob.Instance().removeNativeBanner ("PauseBanner1");
		Admob.Instance().removeNativeBanner ("PauseBanner2");
		Admob.Instance().removeNativeBanner ("PauseAd1");
		
		
		GameComplete.levelComp=true;
		Time.timeScale=1;
		AudioListener.pause=false;
		pausePanel.SetActive (false);
				Admob.Instance().showBannerRelative (admob.AdSize.Banner, admob.AdPosition.BOTTOM_CENTER, 0, "gameAd1");
}
	/// <summary>
	/// Goes back to the level selection for the saved mode. A Mode other than 1 or 2 loads nothing.
	/// </summary>
	public void Next(){

		Admob.Instance().removeNativeBanner ("CompBanner1");
		Admob.Instance().removeNativeBanner ("CompBanner2");
		Admob.Instance().removeNativeBanner ("compAd1");
					if (PlayerPrefs.GetInt ("Mode") == 1) {
								Application.LoadLevel ("NormalLevelSelection");

						}
						if (PlayerPrefs.GetInt ("Mode") == 2) {
								Application.LoadLevel ("KidsLevelSelection");

						}
		
				}
}
