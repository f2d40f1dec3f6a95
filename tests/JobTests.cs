/*
 * Drives the whole game through the console host, one test per behaviour. Each test starts from
 * cleared prefs, cleared printed lines and two reset menu statics (see GameTest), types the host's
 * commands, then reads object names, texts, image fills, prefs and the lines that the stubs
 * printed. A scene asked for during a frame loads only at that frame's end, so tests add "frames
 * N" to let a load, a Start or a timer run. Each frame is 1/60 s of game time, so 60 frames make
 * one second. Statics such as AudioListener.pause, Time.timeScale and CarMovement.index outlive a
 * scene, so some tests set or reset them by hand between steps.
 */
using System.Collections.Generic;
using System.Linq;
using admob;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, in its order.</summary>
public class JobTests : GameTest {
	[Fact]
	public void SoundOffPausesAudioAndEachSceneRestoresIt () {
		Do ("SoundOffFunc");
		Assert.True (AudioListener.pause);
		Assert.True (Shown ("SoundOn") && !Shown ("SoundOff"));
		// Cleared by hand so that the check after the next load shows that the newly loaded scene
		// turned the pause back on by itself.
		AudioListener.pause = false;
		Do ("play", "frames 1");
		Assert.True (AudioListener.pause);
		AudioListener.pause = false;
		Do ("backBtn", "frames 1");
		Assert.True (AudioListener.pause && Shown ("SoundOn"));
		Do ("SoundOnFunc");
		Assert.False (AudioListener.pause);
		Assert.True (Shown ("SoundOff") && !Shown ("SoundOn"));
	}

	[Fact]
	public void ControlSchemeIsSavedAndRestored () {
		Do ("steer");
		// The steering choice is stored as three flags, one per scheme, with only str set to 1.
		Assert.Equal (new[] { 1, 0, 0 }, new[] { "str", "tilt", "bttn" }.Select (PlayerPrefs.GetInt));
		Do ("play", "backBtn", "frames 1");
		// The rebuilt menu reads the saved flags back: steer1 is not interactable and tilt1 is.
		Assert.False (GameObject.Find ("steer1").GetComponent<Button> ().interactable);
		Assert.True (GameObject.Find ("tilt1").GetComponent<Button> ().interactable);
	}

	[Fact]
	public void MenuPanelsSwapTheirBannersAndLinksOpen () {
		// The Admob singleton keeps its banner set across scenes and tests, so the checks look at
		// which tags are present or gone, never at a count.
		var banners = Admob.Instance ().Banners;
		Do ("OpenSettings");
		Assert.True (Shown ("settingsPanel") && banners.Contains ("SettingAd1") && !banners.Contains ("mainAd1"));
		Do ("CloseSettings", "rateUs");
		Assert.True (!Shown ("settingsPanel") && Shown ("rateUsPanel") && banners.Contains ("RateAd1") && !banners.Contains ("SettingAd1"));
		Do ("rateNo", "MoreGames", "PrivacyLink");
		Assert.True (!Shown ("rateUsPanel") && banners.Contains ("mainAd1") && !banners.Contains ("RateAd1"));
		// Application.OpenURL in the stubs prints an "open:" line, so each link must be counted
		// exactly once.
		Assert.Equal (1, Printed ("open: https://play.google.com/store/search?q=examplestudio&c=apps"));
		Assert.Equal (1, Printed ("open: http://studio.example/p/privacy-policy.html"));
	}

	[Fact]
	public void ReturningToTheMenuShowsTheLoadingOverlayUntilFull () {
		Do ("play");
		Assert.Equal (1, Engine.Scene);
		Do ("backBtn", "frames 1");
		Assert.True (Shown ("loadingPanel"));
		// Checked one frame after the menu loads. The overlay must be gone within 340 more frames,
		// about 5.7 s, with exactly one admob interstitial printed.
		Assert.Equal (0.003f, GameObject.Find ("bar").GetComponent<Image> ().fillAmount, 5);
		Do ("frames 340");
		Assert.False (Shown ("loadingPanel"));
		Assert.Equal (1, Printed ("admob: interstitial"));
	}

	[Fact]
	public void CarsWrapAroundAndTheChosenCarStartsTheLevel () {
		Do ("play", "Back");
		// Back from the first car wraps round to Car4, the only car shown, and Next from Car4
		// wraps to Car1.
		Assert.Equal (new[] { "Car4" }, new[] { "Car1", "Car2", "Car3", "Car4" }.Where (Shown));
		Assert.True (Shown ("rateUsBtn") && !Shown ("selectbtn"));
		Do ("Next");
		Assert.True (Shown ("Car1") && Shown ("selectbtn") && !Shown ("rateUsBtn"));
		Do ("Next", "Play", "frames 1");
		Assert.Equal (2, Engine.Scene);
		Do ("Normal", "LoadLevels 2", "frames 205");
		// Two Nexts from Car4 pass Car1 and reach Car2. The level activates Car2 at the z of -20
		// that Host gave startPosition.
		var car = GameObject.Find ("Car2");
		Assert.True (car.activeSelf && !Shown ("Car1"));
		Assert.Equal (-20, car.transform.position.z);
	}

	[Fact]
	public void BuyingACarTakesItsPriceAndAShortBalanceDoesNothing () {
		// Car2 costs 1000, so 2500 leaves 1500, which the coins text shows; the Car3 purchase then
		// changes neither Car3 nor score.
		PlayerPrefs.SetInt ("score", 2500);
		Do ("play", "Next");
		Assert.Equal ("Need 1000 coins to unlock Car", Text ("PurchaseTxt"));
		Do ("purchase", "frames 1");
		Assert.Equal (1, PlayerPrefs.GetInt ("Car2"));
		Assert.Equal ("1500", Text ("coins"));
		Assert.True (Shown ("selectbtn") && !Shown ("purchaseBtn"));
		Do ("Next", "purchase");
		Assert.Equal (0, PlayerPrefs.GetInt ("Car3"));
		Assert.Equal (1500, PlayerPrefs.GetInt ("score"));
	}

	[Fact]
	public void TheRatePanelHidesTheCarsAndRatingUnlocksCar4 () {
		var banners = Admob.Instance ().Banners;
		Do ("play", "Next", "rateUs", "frames 2");
		Assert.True (Shown ("ratePanel") && !Shown ("Car2"));
		Do ("closeRateUs");
		Assert.True (Shown ("Car2") && !Shown ("ratePanel"));
		// Closing brings back the CarAd1 banner without the rate banners. Rating yes opens the
		// store page once and saves Car4 as 1.
		Assert.True (banners.Contains ("CarAd1") && !banners.Contains ("RateBanner1") && !banners.Contains ("RateAd1"));
		Do ("rateUs", "rateNo");
		Assert.True (Shown ("Car2"));
		Do ("rateUs", "rateYes");
		Assert.True (Shown ("Car2"));
		Assert.True (banners.Contains ("CarAd1") && !banners.Contains ("RateBanner2") && !banners.Contains ("RateAd1"));
		Assert.Equal (1, Printed ("open: https://play.google.com/store/apps/details?id=com.example.parking.game"));
		Assert.Equal (1, PlayerPrefs.GetInt ("Car4"));
	}

	[Fact]
	public void RatingFromTheMenuUnlocksCar4 () {
		Do ("rateUs", "rateYes", "play", "Back");
		// Rating from the menu saves Car4, so Back from Car1 lands on an unlocked car that shows
		// its select button.
		Assert.True (Shown ("selectbtn") && !Shown ("rateUsBtn"));
	}

	[Fact]
	public void ModeChoiceSavesTheModeAndOpensItsLevels () {
		// Kids saves Mode 2 and opens scene 4, and Normal saves Mode 1 and opens scene 3. backk
		// returns to mode selection, and Back returns to car selection, scene 1.
		Do ("play", "Play", "Kids");
		Assert.Equal (4, Engine.Scene);
		Assert.Equal (2, PlayerPrefs.GetInt ("Mode"));
		Do ("backk", "Normal");
		Assert.Equal (3, Engine.Scene);
		Assert.Equal (1, PlayerPrefs.GetInt ("Mode"));
		Do ("backk", "Back");
		Assert.Equal (1, Engine.Scene);
	}

	[Fact]
	public void NormalLevelSelectionUnlocksAndLoadsTheLevel () {
		PlayerPrefs.SetInt ("1Lvl1", 1);
		Do ("play", "Play", "Normal", "frames 1");
		// With level 1 marked done, only lock2 is removed and lock3 still shows.
		Assert.True (!Shown ("lock2") && Shown ("lock3"));
		Do ("LoadLevels 3");
		Assert.Equal (3, PlayerPrefs.GetInt ("1Level"));
		Assert.Equal (0.005f, GameObject.Find ("bar").GetComponent<Image> ().fillAmount, 5);
		// The scene is still 3 after 195 frames and 5 after ten more, which bounds how long the
		// loading bar runs before the level scene loads.
		Do ("frames 195");
		Assert.Equal (3, Engine.Scene);
		Do ("frames 10");
		Assert.Equal (5, Engine.Scene);
		Assert.True (Shown ("Level3"));
	}

	[Fact]
	public void KidsLevelSelectionClearsItsLevelAndLoadsTheKidsGame () {
		PlayerPrefs.SetInt ("2Level", 7);
		PlayerPrefs.SetInt ("2Lvl1", 1);
		Do ("play", "Play", "Kids", "frames 1");
		// A leftover 2Level of 7 is cleared to 0 once Kids level selection opens.
		Assert.Equal (0, PlayerPrefs.GetInt ("2Level"));
		Assert.True (!Shown ("lock2") && Shown ("lock3"));
		Do ("LoadLevels 2", "frames 205");
		// Scene 6 is the kids game, which Host builds with the same Game objects as scene 5.
		Assert.Equal (6, Engine.Scene);
		Assert.Equal (2, PlayerPrefs.GetInt ("Mode"));
		Assert.True (Shown ("Level2"));
	}

	[Fact]
	public void Level1WaitsForItsInstructionsAndOtherLevelsRunAtOnce () {
		Level (1, 1);
		string start = Text ("timerTxt");
		// While the instruction panel is up, 120 frames (2 s) leave the timer text unchanged;
		// after ok closes the panel the timer moves.
		Do ("frames 120");
		Assert.True (Shown ("instructionPanel"));
		Assert.Equal (start, Text ("timerTxt"));
		Do ("ok", "frames 120");
		Assert.False (Shown ("instructionPanel"));
		Assert.NotEqual (start, Text ("timerTxt"));
		Do ("Next", "LoadLevels 2", "frames 205");
		Assert.True (Shown ("Level2") && !Shown ("instructionPanel"));
		// Level 2 starts without the panel and with the time scale back at 1.
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PauseStopsTheGameAndShowsOneAdPerSceneLoad () {
		Level (1, 2);
		// Cleared after loading so that only the lines printed by the pauses are counted.
		Engine.Lines.Clear ();
		Do ("Pause");
		Assert.True (Time.timeScale == 0 && AudioListener.pause && Shown ("pausePanel"));
		Do ("Resume", "Pause", "Resume");
		Assert.True (Time.timeScale == 1 && !AudioListener.pause && !Shown ("pausePanel"));
		// Two Pauses give a single interstitial line: Show clears ready, and the Unity Ads stub
		// sets ready again only in Initialize.
		Assert.Equal ("Unity Ads: interstitial", Assert.Single (Engine.Lines, l => l.EndsWith (": interstitial")));
		Do ("Restart", "Pause");
		// Restart reloads the level, and the next Pause prints a second line.
		Assert.Equal (2, Printed ("Unity Ads: interstitial"));
		Do ("onMainMenu", "frames 1");
		Assert.True (Engine.Scene == 0 && Shown ("loadingPanel") && !AudioListener.pause);
	}

	[Fact]
	public void TheLevelFailsWhenItsTimeRunsOut () {
		Level (1, 2);
		// Host gives each level two paths and a timer of 60. Level 2 starts on its first path and
		// shows 00:59 after Level's frames.
		Assert.True (Shown ("Path2-1") && !Shown ("Path2-2"));
		Assert.Equal ("00:59", Text ("timerTxt"));
		// 3600 frames at a deltaTime of 1/60 make 60 s, the whole timer.
		Do ("frames 3600");
		Assert.True (Shown ("failPanel"));
		// Entering the spot after the fail neither shows the complete panel nor marks 1Lvl2.
		Do ("enter Player", "frames 3");
		Assert.False (Shown ("completePanel"));
		Assert.Equal (0, PlayerPrefs.GetInt ("1Lvl2"));
	}

	[Fact]
	public void ParkingCompletesTheLevelOnce () {
		// Host sets level 1's coins to 100 × 1, so a score of 50 becomes 150, both in prefs and on
		// coinsTxt.
		PlayerPrefs.SetInt ("score", 50);
		Level (1, 1);
		// "enter Player" uses a probe tagged Player, which matches collidingTag; the three frames
		// let OnTriggerStay run.
		Do ("ok", "enter Player", "frames 3");
		var level = GameObject.Find ("Level1").GetComponent<GameComplete> ();
		Assert.Same (level.green, level.parking.mainTexture);
		Assert.True (GameObject.Find ("Car1").GetComponent<Rigidbody> ().isKinematic);
		Assert.True (Shown ("completePanel") && !Shown ("rightDirection"));
		Assert.True (GameObject.Find ("completeMusic").GetComponent<AudioSource> ().isPlaying);
		string time = Text ("timerTxt");
		// Once the level is complete, sixty more frames leave the timer text alone.
		Do ("frames 60");
		Assert.Equal (time, Text ("timerTxt"));
		Assert.Equal (1, PlayerPrefs.GetInt ("1Lvl1"));
		Assert.Equal (150, PlayerPrefs.GetInt ("score"));
		Assert.Equal ("150", Text ("coinsTxt"));
		Assert.Equal (1, Printed ("Unity Ads: interstitial"));
	}

	[Fact]
	public void SwapCyclesTheCamerasAndCompletionMovesTheMainCamera () {
		Level (1, 2);
		var names = new[] { "CameraB", "CameraR", "CameraL", "CameraF", "MainCamera" };
		var views = new List<string> ();
		for (int i = 0; i < 5; i++) {
			// A view is the list of enabled camera names. It is recorded before each of five swaps
			// and comes back to CameraB after four.
			views.Add (string.Join (",", names.Where (n => GameObject.Find (n).GetComponent<Camera> ().enabled)));
			Do ("swap");
		}
		Assert.Equal (new[] { "CameraB", "CameraR", "CameraL", "CameraF", "CameraB" }, views);
		Do ("enter Player", "frames 1");
		// 40 is the height at which Host placed EndCam.
		Assert.Equal (40, GameObject.Find ("MainCamera").transform.position.y);
	}

	[Fact]
	public void TheTrafficCarFacesAndDrivesToItsWaypoint () {
		Level (1, 2);
		var car = GameObject.Find ("car").transform;
		float x = car.position.x;
		Do ("frames 60");
		// One second of frames moves the car 5 along x.
		Assert.Equal (x + 5, car.position.x, 3);
		// With WayPoint1 at (10, 0, 0) level with the car, LookAt gets a yaw of atan2(10, 0)/2 =
		// π/4 and a pitch of 0, so y = sin(π/4) and w = cos(π/4), both 0.7071.
		Assert.Equal (0.7071f, car.rotation.y, 3);
		Assert.Equal (0.7071f, car.rotation.w, 3);
		Assert.True (Shown ("WayPoint1") && !Shown ("WayPoint2"));
		// An index past the last of the two waypoints must wrap to 0 within two frames, with
		// WayPoint1 shown again.
		CarMovement.index = 2;
		Do ("frames 2");
		Assert.Equal (0, CarMovement.index);
		Assert.True (Shown ("WayPoint1"));
	}

	[Fact]
	public void TheObstacleBlinksThreeTimesOnlyForTheCar () {
		Level (1, 2);
		var obstacle = GameObject.Find ("Obstacle");
		var mat = obstacle.GetComponent<Blinking> ().mat;
		var renderer = obstacle.GetComponent<Renderer> ();
		// A probe tagged Cone leaves the material as it is, while one tagged front switches it to
		// mat[1].
		Do ("hit Cone");
		Assert.Same (mat[0], renderer.material);
		Do ("hit front");
		Assert.Same (mat[1], renderer.material);
		var seen = new List<Material> { mat[1] };
		// 75 frames make 1.25 s. The list keeps each change, so six entries mean five switches
		// after the hit, ending on mat[0].
		for (int i = 0; i < 75; i++) {
			Do ("frames 1");
			if (renderer.material != seen.Last ()) seen.Add (renderer.material);
		}
		Assert.Equal (new[] { mat[1], mat[0], mat[1], mat[0], mat[1], mat[0] }, seen);
	}

	[Fact]
	public void NoScoreIsPostedWhileSignedOut () {
		Level (1, 2);
		// The Social stub reports the player as signed out, so posting 250 must log no Score post
		// line.
		Do ("postScore 250");
		Assert.DoesNotContain (Engine.Lines, l => l.StartsWith ("log: Score post"));
	}
}
