// Stand-ins for the ad networks (admob, Heyzap, StartApp, AppLovin, Unity Ads) and the Google
// Mobile Ads type that the game names. No network: banners are kept by their tag, an interstitial
// is ready once loaded, fetched, preloaded or initialized and no longer once shown, and each show
// prints one line naming the network and what it showed.
using System.Collections.Generic;
using UnityEngine;

namespace admob
{
    public enum AdPosition { TOP_LEFT, TOP_CENTER, TOP_RIGHT, BOTTOM_LEFT, BOTTOM_CENTER }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize(320, 50), MediumRectangle = new AdSize(300, 250);
        public AdSize(int width, int height) { }
    }

    public class Admob
    {
        static readonly Admob instance = new Admob();
        /// <summary>The tags of the banners on screen.</summary>
        public readonly HashSet<string> Banners = new HashSet<string>();
        readonly Interstitial interstitial = new Interstitial("admob");

        public static Admob Instance() => instance;
        public void initAdmob(string bannerID, string fullID) { }
        public void loadInterstitial() => interstitial.ready = true;
        public bool isInterstitialReady() => interstitial.ready;
        public void showInterstitial() => interstitial.Show();
        public void showBannerRelative(AdSize size, AdPosition position, int marginY, string instanceName) => Show(instanceName);
        public void showNativeBannerRelative(AdSize size, AdPosition position, int marginY, string nativeID, string instanceName) => Show(instanceName);
        public void removeBanner(string instanceName) => Banners.Remove(instanceName);
        public void removeNativeBanner(string instanceName) => Banners.Remove(instanceName);

        void Show(string instanceName)
        {
            Banners.Add(instanceName);
            Engine.Print("admob: banner " + instanceName);
        }
    }
}

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        public static void Start(string publisherID, int options) { }
    }

    public static class HZInterstitialAd
    {
        static readonly Interstitial interstitial = new Interstitial("Heyzap");
        public static void Fetch() => interstitial.ready = true;
        public static bool IsAvailable() => interstitial.ready;
        public static void Show() => interstitial.Show();
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        static readonly Interstitial interstitial = new Interstitial("StartApp");
        public static void init() { }
        public static void loadAd() => interstitial.ready = true;
        public static void showAd() => interstitial.Show();
        public static void showSplash() => Engine.Print("StartApp: splash");
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static readonly Interstitial interstitial = new Interstitial("Unity Ads");
        /// <summary>
        /// In this stub the ad is ready at once; the real Unity Ads SDK initializes over the
        /// network, so IsReady turns true only later.
        /// </summary>
        public static void Initialize(string gameId) => interstitial.ready = true;
        public static bool IsReady() => interstitial.ready;
        public static void Show() => interstitial.Show();
    }
}

namespace GoogleMobileAds.Api
{
    public class CustomNativeTemplateAd
    {
    }
}

public static class AppLovin
{
    static readonly Interstitial interstitial = new Interstitial("AppLovin");
    public static void InitializeSdk() { }
    public static void SetSdkKey(string sdkKey) { }
    public static void PreloadInterstitial() => interstitial.ready = true;
    public static bool IsPreloadedInterstitialVideo() => interstitial.ready;
    public static void ShowInterstitial() => interstitial.Show();
}

/// <summary>One network's full-screen ad.</summary>
class Interstitial
{
    readonly string network;
    internal bool ready;
    internal Interstitial(string network) => this.network = network;

    internal void Show()
    {
        if (!ready) return;
        ready = false;
        Engine.Print(network + ": interstitial");
    }
}
