/*
 * Checks game rules end to end: each test drives a level through string steps, then asserts on
 * printed lines, player preferences, shown objects and on-screen text. The pause-ad test relies on
 * state carrying over between restarts within one test.
 */
using System.Linq;
using Heyzap;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

/// <summary>The rules that the jobs rest on.</summary>
public class RuleTests : GameTest {
	[Fact]
	public void PauseAdsFollowTheNetworkOrderAndAds1 () {
		Level (1, 2);
		Advertisement.Show ();
		Do ("Pause");
		Assert.Equal (1, Printed ("Heyzap: interstitial"));
		// Each restart adds one more network's show call before pausing, so the pause ad moves to
		// the next network: Heyzap, then AppLovin, then StartApp.
		Do ("Restart", "frames 1");
		Advertisement.Show ();
		HZInterstitialAd.Show ();
		Do ("Pause");
		Assert.Equal (1, Printed ("AppLovin: interstitial"));
		Do ("Restart", "frames 1");
		Advertisement.Show ();
		HZInterstitialAd.Show ();
		AppLovin.ShowInterstitial ();
		Do ("Pause");
		Assert.Equal (1, Printed ("StartApp: interstitial"));
		Do ("Restart", "frames 1");
		PlayerPrefs.SetInt ("ads1", 1);
		// Clearing earlier prints lets the next check see only this pause.
		Engine.Lines.Clear ();
		Do ("Pause");
		Assert.DoesNotContain (Engine.Lines, l => l.EndsWith ("interstitial"));
	}

	[Fact]
	public void KidsModeGetsThirtySecondsMore () {
		Level (2, 2);
		Assert.Equal ("01:29", Text ("timerTxt"));
	}

	[Fact]
	public void ALevelOutsideOneToTenActivatesNone () {
		Do ("play", "Play", "Normal", "LoadLevels 11", "frames 205");
		// Level 11 ends in scene 5 with none of Level1 to Level10 shown.
		Assert.Equal (5, Engine.Scene);
		Assert.DoesNotContain (Enumerable.Range (1, 10), i => Shown ("Level" + i));
	}

	[Fact]
	public void CompletionKeysAndAchievementsFollowTheMode () {
		Level (2, 4);
		Do ("enter Player", "frames 3");
		Assert.Equal (1, PlayerPrefs.GetInt ("2Lvl4"));
		Assert.Equal (0, PlayerPrefs.GetInt ("1Lvl4"));
		Assert.Equal (1, Printed ("log: 1st achievement Failed"));
		Do ("onMainMenu", "frames 1");
		Level (1, 4);
		Do ("enter Player", "frames 3");
		Assert.Equal (1, PlayerPrefs.GetInt ("1Lvl4"));
		// The count stays at 1, so the mode 1 run prints no second failure line.
		Assert.Equal (1, Printed ("log: 1st achievement Failed"));
	}

	[Fact]
	public void AWrongTagShowsTheAlertUntilTheCarLeaves () {
		Level (1, 2);
		Do ("enter Cone", "frames 5");
		Assert.True (Shown ("Alert") && Shown ("AlertTxt") && !Shown ("completePanel"));
		Do ("exit");
		// After exit the alert is gone and rightDirection shows.
		Assert.True (!Shown ("Alert") && Shown ("rightDirection"));
	}
}
