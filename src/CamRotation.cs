/*
 * Runs the car-selection screen: Next and Back step a wrapping index through the Cars array, and
 * Update shows the chosen car and switches between the select, purchase and rate-us buttons
 * according to PlayerPrefs unlock flags. The coin total is read once in Start, kept in totalCoins,
 * and written back to "score" when purchase spends it. Ads are shown at startup, swapped for three
 * rate-panel ads by rateUs and restored by rateNo, and removed before Play or backBtn loads
 * another scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class CamRotation : MonoBehaviour
{
    public GameObject[] Cars;
    public GameObject selectbtn;
    public GameObject purchaseBtn;
    public GameObject rateUsBtn;
    public GameObject ratePanel;
    public GameObject unlockCars;
    /// <summary>
    /// Position in Cars; Start sets it to 0, and Next and Back keep it between 0 and Cars.Length -
    /// 1.
    /// </summary>
    private int currentIndex;
    private int totalCoins;
    /// <summary>
    /// Set by Next and Back so that Update redraws the shown car once, then cleared.
    /// </summary>
    private bool nextPressed;
    public Text coins;
    public Text PurchaseTxt;
    /// <summary>
    /// Static so it survives the scene load in backBtn; Start of this screen sets it back to false.
    /// </summary>
    public static bool CarBack;


    // Use this for initialization
    void Start()
    {
        
        CarBack = false;
        currentIndex = 0;

        // MusicOn is checked after MusicOff, so if both keys are 1 the audio ends up unpaused.
        if (PlayerPrefs.GetInt("MusicOff") == 1)
            AudioListener.pause = true;

        if (PlayerPrefs.GetInt("MusicOn") == 1)
            AudioListener.pause = false;

        // Only the first car is activated here; the others keep their scene state until Next or
        // Back hides them.
        Cars[currentIndex].SetActive(true);

        // Coins are cached once here; on this screen only purchase changes them afterwards.
        totalCoins = PlayerPrefs.GetInt("score");
        coins.text = PlayerPrefs.GetInt("score").ToString();

        if (PlayerPrefs.GetInt("unlockallcars") == 1)
            unlockCars.SetActive(false);



        admob.Admob.Instance().initAdmob("ADMOB_BANNER_UNIT_ID", "ADMOB_INTERSTITIAL_UNIT_ID"); //Initialize admob

        admob.Admob.Instance().loadInterstitial();
        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(320, 80), admob.AdPosition.TOP_CENTER, 0,
            "ADMOB_BANNER_UNIT_ID", "CarAd1");


    }
    // Update is called once per frame
    void Update()
    {

        // Written every frame, so whichever car is shown when Play loads the next scene is the one
        // CarInitialization reads back from Carindex.
        PlayerPrefs.SetInt("Carindex", currentIndex);

        // Shows the current car once after each Next or Back.
        if (nextPressed)
        {
            foreach (GameObject car in Cars)
            {
                car.SetActive(false);
            }

            Cars[currentIndex].SetActive(true);
            nextPressed = false;
        }

        // For index 0 to 3 exactly one of the following branches matches; for larger indices none
        // does, and the buttons keep their last state.
        if (currentIndex == 0)
        {
            selectbtn.SetActive(true);
            purchaseBtn.SetActive(false);
            rateUsBtn.SetActive(false);
            PurchaseTxt.text = string.Empty;
        }

        // Unlock keys are offset by one from the index: index 1 checks Car2, index 2 checks Car3
        // and index 3 checks Car4.
        if (currentIndex == 1 && PlayerPrefs.GetInt("Car2") != 1)
        {
            selectbtn.SetActive(false);
            purchaseBtn.SetActive(true);
            rateUsBtn.SetActive(false);
            PurchaseTxt.text = "Need 1000 coins to unlock Car";
        }

        if (currentIndex == 2 && PlayerPrefs.GetInt("Car3") != 1)
        {
            selectbtn.SetActive(false);
            purchaseBtn.SetActive(true);
            rateUsBtn.SetActive(false);
            PurchaseTxt.text = "Need 2000 coins to unlock Car";
        }

        if (currentIndex == 3 && PlayerPrefs.GetInt("Car4") != 1)
        {
            selectbtn.SetActive(false);
            purchaseBtn.SetActive(false);
            rateUsBtn.SetActive(true);
            PurchaseTxt.text = "Rate us 5 Stars to unlock Car";
        }

        if (currentIndex == 1 && PlayerPrefs.GetInt("Car2") == 1)
        {
            selectbtn.SetActive(true); 
            purchaseBtn.SetActive(false);
            rateUsBtn.SetActive(false);
            PurchaseTxt.text = string.Empty;
        }
        if (currentIndex == 2 && PlayerPrefs.GetInt("Car3") == 1)
        {
            selectbtn.SetActive(true);
            purchaseBtn.SetActive(false);
            rateUsBtn.SetActive(false);
            PurchaseTxt.text = string.Empty;
        }

        if (currentIndex == 3 && PlayerPrefs.GetInt("Car4") == 1)
        {
            selectbtn.SetActive(true);
            purchaseBtn.SetActive(false);
            rateUsBtn.SetActive(false);
            PurchaseTxt.text = string.Empty;
        }

    }

    public void Next()
    {
        // Wraps at the end: with four cars, index 3 goes to 0.
        if (currentIndex < Cars.Length - 1)
        {
            currentIndex++;
        }
        else
        {
            currentIndex = 0;
        }

        nextPressed = true;
    }

    public void Back()
    {
        // Wraps at the start: with four cars, index 0 goes to 3.
        if (currentIndex > 0)
        {
            currentIndex--;
        }
        else
        {
            currentIndex = Cars.Length - 1;
        }

        nextPressed = true;
    }


    public void Play()
    {
        // CarAd1 is removed by name before loading ModeSelection; the Carindex saved in Update
        // carries the choice across.
        admob.Admob.Instance().removeNativeBanner("CarAd1");

        Application.LoadLevel("ModeSelection");
    }

    public void purchase()
    {
        // The index check lets at most one branch run, and with too few coins nothing changes and
        // no message is shown. Example: 2500 coins on index 2 leaves 500 and sets Car3.
        if (totalCoins >= 1000 && currentIndex == 1)
        {
            PlayerPrefs.SetInt("Car2", 1);
            totalCoins = totalCoins - 1000;
            PlayerPrefs.SetInt("score", totalCoins);
            // The label is refreshed from the stored value, so it shows exactly what was just
            // saved.
            coins.text = PlayerPrefs.GetInt("score").ToString();
        }

        if (totalCoins >= 2000 && currentIndex == 2)
        {
            PlayerPrefs.SetInt("Car3", 1);
            totalCoins = totalCoins - 2000;
            PlayerPrefs.SetInt("score", totalCoins);
            coins.text = PlayerPrefs.GetInt("score").ToString();
        }
    }

    public void rateYes()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.parking.game");
        // Car4 is set as soon as the store page is opened, so Update shows the select button for
        // index 3 once the panel closes.
        PlayerPrefs.SetInt("Car4",1);

        rateNo();
    }

    public void rateNo()
    {
        // Removes the three rate-panel ads by the names given in rateUs, then restores the top
        // banner; rateYes and closeRateUs close the panel through it.
        admob.Admob.Instance().removeNativeBanner("RateBanner1");
        admob.Admob.Instance().removeNativeBanner("RateBanner2");
        admob.Admob.Instance().removeNativeBanner("RateAd1");

        ratePanel.SetActive(false);
        // rateUs hid every car; only the current one is shown again.
        foreach (GameObject car in Cars)
        {
            car.SetActive(false);
        }

        Cars[currentIndex].SetActive(true);

        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(320, 80), admob.AdPosition.TOP_CENTER, 0,
            "ADMOB_BANNER_UNIT_ID", "CarAd1");

    }

    public void rateUs()
    {
        // The top banner is removed before the panel's three ads are shown, and rateNo puts it
        // back.
        admob.Admob.Instance().removeNativeBanner("CarAd1");

        ratePanel.SetActive(true);
        foreach (GameObject car in Cars)
        {
            car.SetActive(false);
        }

        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(320, 50), admob.AdPosition.TOP_LEFT, 0,
            "ADMOB_BANNER_UNIT_ID", "RateBanner1");

        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(320, 50), admob.AdPosition.TOP_RIGHT, 0,
            "ADMOB_BANNER_UNIT_ID", "RateBanner2");

        admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(280, 250), admob.AdPosition.BOTTOM_LEFT, 0,
            "ADMOB_NATIVE_UNIT_ID", "RateAd1");
    }

    public void closeRateUs()
    {
        rateNo();
    }

    public void backBtn()
    {
        CarBack = true;
        admob.Admob.Instance().removeNativeBanner("CarAd1");
        Application.LoadLevel("MainMenu");
    }
}
