/*
 * Runs the end-of-level flow for a parking spot whose trigger collider waits for the player's car.
 * OnTriggerEnter decides whether the entering collider carries the expected tag, and OnTriggerStay
 * acts on that result: it freezes the car and starts its animation. FixedUpdate watches the car's
 * Animator until it reaches the "Exitt" state, then does the completion work in one physics step:
 * it shows the panel and ads, marks the level done in PlayerPrefs, reports achievements and saves
 * the coins. Public static flags carry this state to other scripts, and Start resets them, since
 * static fields outlive a scene reload.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;
using UnityEngine.Advertisements;

public class GameComplete : MonoBehaviour {

	/// <summary>
	/// Tag of the collider that counts as a correct entry; a collider with any other tag shows the
	/// alert instead.
	/// </summary>
	public string collidingTag;

	public GameObject PlayerCar;
	public GameObject rightDirection;
	public GameObject Alert,AlertTxt;
	public GameObject completePanel;
	public Material parking;
	public Texture blue,green;
	/// <summary>
	/// Set by OnTriggerStay once the car is parked correctly.
	/// </summary>
	public static bool complete;
	/// <summary>
	/// Raised the first time the exit animation is seen; FixedUpdate clears it at the end of its
	/// completion block, so that block runs in a single step.
	/// </summary>
	public static bool End = false;
	/// <summary>
	/// Without this guard, End would be raised again on every step while "Exitt" plays, and the
	/// coins would be added again each time.
	/// </summary>
	bool once;
	/// <summary>
	/// True from a matching OnTriggerEnter until the next OnTriggerExit.
	/// </summary>
	bool right;
    public Animator carr;
    public int coins;
	public int total;
	public Text coinsTxt;
	/// <summary>
	/// Cleared after an interstitial is shown; when "ads1" is 1 no interstitial is tried and it
	/// stays true.
	/// </summary>
	private bool adBool;
	public static bool audiCom,levelComp;
	// Use this for initialization
	void Start () {
		adBool = true;
		levelComp = false;
		audiCom = false;
        // The car is found by the "Player" tag, and its Animator is polled in FixedUpdate.
        PlayerCar = GameObject.FindGameObjectWithTag("Player");
        carr = PlayerCar.GetComponent<Animator>();
		right = false;
		once = true;
		rightDirection.SetActive (true);
		Alert.SetActive (false);
		AlertTxt.SetActive (false);
		// Blue marks the spot as not yet parked; OnTriggerStay swaps the texture to green.
		parking.mainTexture = blue;
		// The saved score is added to coins when the level completes.
		total = PlayerPrefs.GetInt("score");
		End = false;
		complete = false;
		string appId = "YOUR_ADMOB_APP_ID";
		string interstitialId = "YOUR_ADMOB_INTERSTITIAL_ID";
		// Interstitials from several networks are preloaded here so one can be ready at the end;
		// the banner named "gameAd1" is removed by that name in FixedUpdate.
		Admob.Instance().initAdmob( appId , interstitialId);
		Admob.Instance().loadInterstitial();
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
 
		AppLovin.InitializeSdk();
		AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
		AppLovin.PreloadInterstitial();
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", Heyzap.HeyzapAds.FLAG_NO_OPTIONS);
		Heyzap.HZInterstitialAd.Fetch();
		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();
		Admob.Instance().showBannerRelative(AdSize.Banner,
		                                    AdPosition.BOTTOM_CENTER, 0 ,"gameAd1");
	}
	void FixedUpdate(){
		if( carr.GetCurrentAnimatorStateInfo(0).IsName("Exitt") && once) {
						End = true;
						once = false;
				}
		if (End) {
			Admob.Instance ().removeBanner ("gameAd1");
			levelComp = true;
			completePanel.SetActive (true);
			if(adBool){
				Debug.Log ("complete");
				Admob.Instance ().showNativeBannerRelative(new AdSize(280,270),
				                                           AdPosition.TOP_LEFT , 0 ,"YOUR_ADMOB_NATIVE_AD_ID", "compAd1");
				// When "ads1" is 1, interstitials are skipped. Otherwise the networks are tried in
				// order, the first ready one is shown and then reloaded, and StartApp is the
				// fallback.
				if(PlayerPrefs.GetInt("ads1") != 1){
					if(Advertisement.IsReady()){
						Advertisement.Show();
						Heyzap.HZInterstitialAd.Fetch();
						adBool = false;
					}else if (Heyzap.HZInterstitialAd.IsAvailable()){
						Heyzap.HZInterstitialAd.Show();
						Heyzap.HZInterstitialAd.Fetch();
						adBool = false;
					}else if(AppLovin.IsPreloadedInterstitialVideo()) {
						AppLovin.ShowInterstitial();
						AppLovin.PreloadInterstitial();
						adBool = false;
					}else {
						StartApp.StartAppWrapper.showAd();
						StartApp.StartAppWrapper.loadAd();
						adBool = false;
					}
				}

			}
			// For mode 1, a "1Level" value N sets the key "1LvlN". For example, Mode 1 with 1Level
			// 3 sets "1Lvl3" and reports an achievement at 100 percent. Levels 3, 6 and 9 report
			// achievements.
			if(PlayerPrefs.GetInt("1Level") == 1 && PlayerPrefs.GetInt("Mode") == 1){
				PlayerPrefs.SetInt("1Lvl1", 1);
			}
			if(PlayerPrefs.GetInt("1Level") == 2 && PlayerPrefs.GetInt("Mode") == 1){
				PlayerPrefs.SetInt("1Lvl2", 1);
			}
			if(PlayerPrefs.GetInt("1Level") == 3 && PlayerPrefs.GetInt("Mode") == 1){
				PlayerPrefs.SetInt("1Lvl3", 1);
				UnityEngine.Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1", 100.0f, (bool success) => {
					if(success)
					{
						Debug.Log("1st achievement Success");
					}
					else
					{
						Debug.Log("1st achievement Failed");
					}
				});
			}
			if(PlayerPrefs.GetInt("1Level") == 4 && PlayerPrefs.GetInt("Mode") == 1){
				PlayerPrefs.SetInt("1Lvl4", 1);
			}
			if(PlayerPrefs.GetInt("1Level") == 5 && PlayerPrefs.GetInt("Mode") == 1){
				PlayerPrefs.SetInt("1Lvl5", 1);
			}
			if(PlayerPrefs.GetInt("1Level") == 6 && PlayerPrefs.GetInt("Mode") == 1){
				PlayerPrefs.SetInt("1Lvl6", 1);
				UnityEngine.Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2", 100.0f, (bool success) => {
					if(success)
					{
						Debug.Log("1st achievement Success");
					}
					else
					{
						Debug.Log("1st achievement Failed");
					}
				});
			}
			if(PlayerPrefs.GetInt("1Level") == 7 && PlayerPrefs.GetInt("Mode") == 1){
				PlayerPrefs.SetInt("1Lvl7", 1);
			}
			if(PlayerPrefs.GetInt("1Level") == 8 && PlayerPrefs.GetInt("Mode") == 1){
				PlayerPrefs.SetInt("1Lvl8", 1);
			}
			if(PlayerPrefs.GetInt("1Level") == 9 && PlayerPrefs.GetInt("Mode") == 1){
				PlayerPrefs.SetInt("1Lvl9", 1);
				UnityEngine.Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3", 100.0f, (bool success) => {
					if(success)
					{
						Debug.Log("1st achievement Success");
					}
					else
					{
						Debug.Log("1st achievement Failed");
					}
				});
			}
			if(PlayerPrefs.GetInt("1Level") == 10 && PlayerPrefs.GetInt("Mode") == 1){
				PlayerPrefs.SetInt("1Lvl10", 1);
			}
			// Mode 2 follows the same pattern with "2Level" and "2LvlN"; levels 4 and 8 report
			// achievements.
			if(PlayerPrefs.GetInt("2Level") == 1 && PlayerPrefs.GetInt("Mode") == 2){
				PlayerPrefs.SetInt("2Lvl1", 1);
			}
			if(PlayerPrefs.GetInt("2Level") == 2 && PlayerPrefs.GetInt("Mode") == 2){
				PlayerPrefs.SetInt("2Lvl2", 1);
			}
			if(PlayerPrefs.GetInt("2Level") == 3 && PlayerPrefs.GetInt("Mode") == 2){
				PlayerPrefs.SetInt("2Lvl3", 1);
			}
			if(PlayerPrefs.GetInt("2Level") == 4 && PlayerPrefs.GetInt("Mode") == 2){
				PlayerPrefs.SetInt("2Lvl4", 1);
				UnityEngine.Social.ReportProgress("YOUR_ACHIEVEMENT_ID_4", 100.0f, (bool success) => {
					if(success)
					{
						Debug.Log("1st achievement Success");
					}
					else
					{
						Debug.Log("1st achievement Failed");
					}
				});
			}
			if(PlayerPrefs.GetInt("2Level") == 5 && PlayerPrefs.GetInt("Mode") == 2){
				PlayerPrefs.SetInt("2Lvl5", 1);
			}
			if(PlayerPrefs.GetInt("2Level") == 6 && PlayerPrefs.GetInt("Mode") == 2){
				PlayerPrefs.SetInt("2Lvl6", 1);
			}
			if(PlayerPrefs.GetInt("2Level") == 7 && PlayerPrefs.GetInt("Mode") == 2){
				PlayerPrefs.SetInt("2Lvl7", 1);
			}
			if(PlayerPrefs.GetInt("2Level") == 8 && PlayerPrefs.GetInt("Mode") == 2){
				PlayerPrefs.SetInt("2Lvl8", 1);
				UnityEngine.Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5", 100.0f, (bool success) => {
					if(success)
					{
						Debug.Log("1st achievement Success");
					}
					else
					{
						Debug.Log("1st achievement Failed");
					}
				});
			}
			if(PlayerPrefs.GetInt("2Level") == 9 && PlayerPrefs.GetInt("Mode") == 2){
				PlayerPrefs.SetInt("2Lvl9", 1);
			}
			if(PlayerPrefs.GetInt("2Level") == 10 && PlayerPrefs.GetInt("Mode") == 2){
				PlayerPrefs.SetInt("2Lvl10", 1);
			}
			// For example, coins 50 and a saved total of 200 give 250, which is shown and saved as
			// the new score.
			coins = coins+total;
			coinsTxt.text = coins.ToString();
			PlayerPrefs.SetInt("score", coins);
			audioController.comMusic = true;
			End = false;
		}
	
	}
	
	/// <summary>
	/// A matching tag marks the entry as correct and hides the alert; any other collider shows the
	/// alert.
	/// </summary>
	void OnTriggerEnter(Collider col){
		if (col.tag== collidingTag) {
			right = true;
			audiCom = true;
			Debug.Log(audiCom);
			Alert.SetActive(false);
			AlertTxt.SetActive(false);
		}
		else{
			Alert.SetActive(true);
			AlertTxt.SetActive(true);
		}
	}

	/// <summary>
	/// Runs on every physics step while something stays inside. Once the entry was correct and
	/// FailScript.fail is false, making the car's Rigidbody kinematic stops its physics, and the
	/// timer and the "playy" animation are started or stopped through the flags. Repeating these
	/// steps changes nothing further.
	/// </summary>
	void OnTriggerStay(){
		if(right && !FailScript.fail){
			complete = true;
			carr.SetBool ("playy", true);
			Paths.timerStop = true;
			rightDirection.SetActive(false);
			PlayerCar.GetComponent<Rigidbody>().isKinematic = true;
			parking.mainTexture = green;
		}
	}

	/// <summary>
	/// Leaving the spot clears the correct-entry flag, so OnTriggerStay stops acting until a new
	/// matching entry.
	/// </summary>
	void OnTriggerExit(){
		rightDirection.SetActive(true);
		Alert.SetActive (false);
		AlertTxt.SetActive (false);
		right = false;
	}

	/// <summary>
	/// Posts the score only when the local user is authenticated; otherwise it does nothing.
	/// </summary>
	public void postScore(int score){
			if(UnityEngine.Social.localUser.authenticated)
			{
			UnityEngine.Social.ReportScore(score,"YOUR_LEADERBOARD_ID", (bool success)=>
                                   {
				if( success)
				{
						Debug.Log ("Score post Success");
				}
				else
				{
						Debug.Log("Score post Failed");
				}
			});
		}
	}
}
