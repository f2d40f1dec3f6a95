/*
 * Runs the kids-mode level selection screen. It matches the normal-mode screen but uses the keys
 * "2Level" and "2Lvl" followed by N, sets Mode 2 and loads build index 6. Locks refresh every
 * frame, and a chosen level starts a loading bar that loads gameplay once it is full.
 */
using UnityEngine;
using admob;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.Advertisements;
using StartApp;
public class LevelSelection2 : MonoBehaviour {
	public Image bar;
	public GameObject lock2,lock3,lock4,lock5,lock6,lock7,lock8,lock9,lock10;

	public GameObject loading;
	public bool adBool;
	public GameObject unlockLevelsBtn;
	int chosenLevel;
	void Start () {
			// "2Level" is cleared to 0 on entry. Until LoadLevels stores a value from 1 to 10,
			// LevelManager would find no level to turn on.
			PlayerPrefs.SetInt ("2Level", 0);
		if (PlayerPrefs.GetInt ("unlocklevels1")==1) {
			unlockLevelsBtn.SetActive(false);
			
		}
		// timeScale is restored because it persists across scene loads and gameplay Pause sets it
		// to 0.
		Time.timeScale = 1;
				if (PlayerPrefs.GetInt ("MusicOff") == 1) {
						AudioListener.pause = true;
				}
				if (PlayerPrefs.GetInt ("MusicOn") == 1) {
						AudioListener.pause = false;
				}





		Admob.Instance().initAdmob("ADMOB_BANNER_ID","ADMOB_INTERSTITIAL_ID");
		Admob.Instance().loadInterstitial();
		Admob.Instance().removeBanner ("ModeAd1");
		
		Admob.Instance().showNativeBannerRelative (new AdSize(600,80), AdPosition.BOTTOM_CENTER, 0, "ADMOB_BANNER_ID", "NormalBanner2");
		
		
	}
	public void backk(){
			Admob.Instance().removeNativeBanner ("NormalBanner1");
		Admob.Instance().removeNativeBanner ("NormalBanner2");
		
			Application.LoadLevel ("ModeSelection");
	}
	void Update () {
		// Grows the bar by 0.005 per frame, so it fills in 200 frames.
		if (loading.activeInHierarchy) {
			bar.fillAmount=bar.fillAmount + 0.005f;
		}
		// lock2 to lock10 are hidden when the flag for the level before them is 1, and shown
		// otherwise.
		if(PlayerPrefs.GetInt("2Lvl1")==1){
			lock2.SetActive (false);
		}else{
			lock2.SetActive (true);
		}
		if(PlayerPrefs.GetInt("2Lvl2")==1){
			lock3.SetActive (false);
		}else{
			lock3.SetActive (true);
		}
		if(PlayerPrefs.GetInt("2Lvl3")==1){
			lock4.SetActive (false);
		}else{
			lock4.SetActive (true);
		}
		if(PlayerPrefs.GetInt("2Lvl4")==1){
			lock5.SetActive (false);
		}else{
			lock5.SetActive (true);
		}
		if(PlayerPrefs.GetInt("2Lvl5")==1){
			lock6.SetActive (false);
		}else{
			lock6.SetActive (true);
		}
		if(PlayerPrefs.GetInt("2Lvl6")==1){
			lock7.SetActive (false);
		}else{
			lock7.SetActive (true);
		}
		if(PlayerPrefs.GetInt("2Lvl7")==1){
			lock8.SetActive (false);
		}else{
			lock8.SetActive (true);
		}
		if(PlayerPrefs.GetInt("2Lvl8")==1){
			lock9.SetActive (false);
		}else{
			lock9.SetActive (true);
		}
		if(PlayerPrefs.GetInt("2Lvl9")==1){
			lock10.SetActive (false);
		}else{
			lock10.SetActive (true);
		}
		// When the bar is full, the loading ads are removed and gameplay is loaded on that frame.
		if (bar.fillAmount >= 1) {
			
			Admob.Instance ().removeNativeBanner ("loadingAd1");
			Admob.Instance ().removeNativeBanner ("loadingAd2");
			Load(chosenLevel);
		}
	}
	/// <summary>
	/// Only lvl values 1–10 reach "2Level"; other values leave the 0 written in Start. The method
	/// then clears the selection banners, starts loading and shows the interstitial and native ad.
	/// </summary>
	public void LoadLevels(int lvl){

				if (lvl == 1) {
						PlayerPrefs.SetInt ("2Level", 1);
				}
				if (lvl == 2) {
						PlayerPrefs.SetInt ("2Level", 2);
				}
				if (lvl == 3) {
						PlayerPrefs.SetInt ("2Level", 3);
				}
				if (lvl == 4) {
						PlayerPrefs.SetInt ("2Level", 4);
				}
				if (lvl == 5) {
						PlayerPrefs.SetInt ("2Level", 5);
				}
				if (lvl == 6) {
						PlayerPrefs.SetInt ("2Level", 6);
				}
				if (lvl == 7) {
						PlayerPrefs.SetInt ("2Level", 7);
				}
				if (lvl == 8) {
						PlayerPrefs.SetInt ("2Level", 8);
				}
				if (lvl == 9) {
						PlayerPrefs.SetInt ("2Level", 9);
				}
				if (lvl == 10) {
						PlayerPrefs.SetInt ("2Level", 10);
				}
		chosenLevel = lvl;

		Admob.Instance ().removeNativeBanner ("NormalBanner1");
		Admob.Instance ().removeNativeBanner ("NormalBanner2");
						
						loading.SetActive (true);
						
						if (Admob.Instance().isInterstitialReady()) {
			Admob.Instance().showInterstitial();
								adBool = false;
						}
						Admob.Instance ().showNativeBannerRelative (new AdSize(320,250), AdPosition.TOP_LEFT, 0, "ADMOB_NATIVE_AD_ID", "loadingAd1");
						
						
				}
	/// <summary>
	/// Stores Mode 2 and loads the scene at build index 6.
	/// </summary>
	void Load(int level){
					PlayerPrefs.SetInt ("Mode", 2);
		Application.LoadLevel (6);
		
	}
	
}
