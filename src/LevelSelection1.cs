/*
 * Runs the normal-mode level selection screen. Each frame it shows or hides the locks on levels
 * 2–10 from per-level PlayerPrefs flags. A level button calls LoadLevels, which saves the choice
 * under "1Level" and starts a loading bar with ads. Once the bar fills, Update loads the gameplay
 * scene with Mode set to 1.
 */
using UnityEngine;
using admob;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.Advertisements;
using StartApp;
public class LevelSelection1 : MonoBehaviour {
	public Image bar;
	/// <summary>
	/// lockN covers level N and is hidden when "1Lvl" followed by N-1 equals 1. Level 1 has no
	/// lock.
	/// </summary>
	public GameObject lock2,lock3,lock4,lock5,lock6,lock7,lock8,lock9,lock10;

	public GameObject loading;
	public GameObject unlockLevelsBtn;


	public bool adBool;
	/// <summary>
	/// Set by LoadLevels and passed to Load, which does not use it. The level actually played comes
	/// from "1Level".
	/// </summary>
	int chosenLevel;
	void Start () {
					adBool=true;
		if (PlayerPrefs.GetInt ("unlocklevels1")==1) {
				unlockLevelsBtn.SetActive(false);
			
		}
				// timeScale is reset here because it carries over between scenes, and gameplay may
				// leave it at 0 through Pause.
				Time.timeScale = 1;
				// If neither key is 1, as on a first run, AudioListener.pause keeps its current
				// value.
				if (PlayerPrefs.GetInt ("MusicOff") == 1) {
						AudioListener.pause = true;
				}
				if (PlayerPrefs.GetInt ("MusicOn") == 1) {
						AudioListener.pause = false;

				}

		Admob.Instance().initAdmob("ADMOB_BANNER_ID","ADMOB_INTERSTITIAL_ID");
		Admob.Instance().loadInterstitial();
		Admob.Instance().removeBanner ("ModeAd1");
				
		Admob.Instance().showNativeBannerRelative (new AdSize(600,80), AdPosition.BOTTOM_CENTER, 0, "ADMOB_BANNER_ID", "NormalBanner1");
		
		
	}
	public void backk(){
			Admob.Instance().removeNativeBanner ("NormalBanner1");
		Admob.Instance().removeNativeBanner ("NormalBanner2");
					Application.LoadLevel ("ModeSelection");

			}
	void Update () {

				// The bar grows by 0.005 per frame, so it fills after 200 frames, which is about
				// 3.3 s at 60 fps.
				if (loading.activeInHierarchy) {
						bar.fillAmount = bar.fillAmount + 0.005f;
				}
		if(PlayerPrefs.GetInt("1Lvl1")==1){
			lock2.SetActive (false);
		}else{
			lock2.SetActive (true);
		}
		if(PlayerPrefs.GetInt("1Lvl2")==1){
			lock3.SetActive (false);
		}else{
			lock3.SetActive (true);
		}
		if(PlayerPrefs.GetInt("1Lvl3")==1){
			lock4.SetActive (false);
		}else{
			lock4.SetActive (true);
		}
		if(PlayerPrefs.GetInt("1Lvl4")==1){
			lock5.SetActive (false);
		}else{
			lock5.SetActive (true);
		}
		if(PlayerPrefs.GetInt("1Lvl5")==1){
			lock6.SetActive (false);
		}else{
			lock6.SetActive (true);
		}
		if(PlayerPrefs.GetInt("1Lvl6")==1){
			lock7.SetActive (false);
		}else{
			lock7.SetActive (true);
		}
		if(PlayerPrefs.GetInt("1Lvl7")==1){
			lock8.SetActive (false);
		}else{
			lock8.SetActive (true);
		}
		if(PlayerPrefs.GetInt("1Lvl8")==1){
			lock9.SetActive (false);
		}else{
			lock9.SetActive (true);
		}
		if(PlayerPrefs.GetInt("1Lvl9")==1){
			lock10.SetActive (false);
		}else{
			lock10.SetActive (true);
		}
			
			
				
		
				
		// Once the bar is full, the loading ads are removed and the gameplay scene is loaded.
		if (bar.fillAmount >= 1) {
			
						Admob.Instance ().removeNativeBanner ("loadingAd1");
						Admob.Instance ().removeNativeBanner ("loadingAd2");
			Load(chosenLevel);
		}
	}
	/// <summary>
	/// Only values 1–10 are written to "1Level"; any other value leaves the previous choice in
	/// place. The method then hides the selection banners, starts the bar, shows an interstitial if
	/// AdMob has one ready, and adds a 320x250 native ad while loading.
	/// </summary>
	public void LoadLevels(int lvl){

			if (lvl == 1) {
					PlayerPrefs.SetInt ("1Level", 1);
			}
			if (lvl == 2) {
					PlayerPrefs.SetInt ("1Level", 2);
			}
			if (lvl == 3) {
					PlayerPrefs.SetInt ("1Level", 3);
			}
			if (lvl == 4) {
					PlayerPrefs.SetInt ("1Level", 4);
			}
			if (lvl == 5) {
					PlayerPrefs.SetInt ("1Level", 5);
			}
			if (lvl == 6) {
					PlayerPrefs.SetInt ("1Level", 6);
			}
			if (lvl == 7) {
					PlayerPrefs.SetInt ("1Level", 7);
			}
			if (lvl == 8) {
					PlayerPrefs.SetInt ("1Level", 8);
			}
			if (lvl == 9) {
					PlayerPrefs.SetInt ("1Level", 9);
			}
			if (lvl == 10) {
					PlayerPrefs.SetInt ("1Level", 10);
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
	/// Stores Mode 1 and loads the scene at build index 5.
	/// </summary>
	void Load(int level){
				PlayerPrefs.SetInt ("Mode", 1);
			Application.LoadLevel (5);
	

	}
}
