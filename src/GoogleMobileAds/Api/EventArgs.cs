#region Using Directives

using System;

#endregion

namespace GoogleMobileAds.Api
{
    ///<summary> Indicates an ad failed to load. </summary>
    public class AdFailedToLoadEventArgs : EventArgs
    {
        public AdFailedToLoadEventArgs() : base() { }

        ///<summary> A message describing the load failure. </summary>
        public string Message { get; set; }
    }
    ///<summary> The event args for a CUSTOM Native Ad. </summary>
    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeEventArgs() : base() { }

        ///<summary> A CustomNativeTemplateAd reference for a custom native ad.</summary>
        public CustomNativeTemplateAd nativeAd { get; set; }
    }

    ///<summary> A reward for resources earned from an action. </summary>
    public class Reward : EventArgs
    {
        public Reward() : base() { }

        ///<summary> The type of the reward. </summary>
        public string Type { get; set; }

        ///<summary> The amount of the reward. </summary>
        public double Amount { get; set; }
    }
}
