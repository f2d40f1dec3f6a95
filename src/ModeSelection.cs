/*
 * Shows a top banner and sends the player to normal or kids level selection, storing "Mode" as 1
 * or 2 for the level screens and gameplay to read. It can also send the player back to car
 * selection. Each exit clears the screen's ad views first.
 */
using UnityEngine;
using admob;
using UnityEngine.UI;
using Heyzap;
using UnityEngine.Advertisements;
using StartApp;
public class ModeSelection : MonoBehaviour {

	void Start () {
	

		Admob.Instance().initAdmob("ADMOB_BANNER_ID","ADMOB_INTERSTITIAL_ID");
				Admob.Instance().loadInterstitial();
				Admob.Instance().removeNativeBanner ("CarAd1");
				Admob.Instance().showBannerRelative(AdSize.Banner, AdPosition.TOP_CENTER, 0, "ModeAd1");

	}

	
	void Update () {
	
	}
	public void Normal(){
		Admob.Instance().removeBanner ("ModeAd1");
		Admob.Instance().removeNativeBanner ("ModeBanner1");
		Admob.Instance().removeNativeBanner ("ModeBanner2");
				Application.LoadLevel ("NormalLevelSelection");
				// Mode is still saved, because Application.LoadLevel changes scene only after this
				// handler returns.
				PlayerPrefs.SetInt ("Mode", 1);
		}
	public void Kids(){
		Admob.Instance().removeBanner ("ModeAd1");
		Admob.Instance().removeNativeBanner ("ModeBanner1");
		Admob.Instance().removeNativeBanner ("ModeBanner2");
				Application.LoadLevel ("KidsLevelSelection");
				PlayerPrefs.SetInt ("Mode", 2);
		}
	public void Back(){
		Admob.Instance().removeBanner ("ModeAd1");
		Admob.Instance().removeNativeBanner ("ModeBanner1");
		Admob.Instance().removeNativeBanner ("ModeBanner2");
		Application.LoadLevel("CarSelection");
	}
}
