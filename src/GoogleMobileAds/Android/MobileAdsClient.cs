/*
 * Singleton that starts the Android Mobile Ads SDK through Unity's Java bridge. Initialize gets
 * Unity's current activity and passes it, with the app ID, to the SDK's static
 * MobileAds.initialize.
 */
using GoogleMobileAds.Common;
using UnityEngine;

namespace GoogleMobileAds.Android {
    public class MobileAdsClient : IMobileAdsClient {
        /// <summary>
        /// Created eagerly with the class, and the private constructor keeps it the only instance.
        /// </summary>
        private static MobileAdsClient instance = new MobileAdsClient();

        private MobileAdsClient() { }

        public static MobileAdsClient Instance {
            get {
                return MobileAdsClient.instance;
            }
        }
        public void Initialize(string appId) {
            AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject currentActivity =
                    unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
            AndroidJavaClass mobileAds = new AndroidJavaClass(
                    "com.google.android.gms.ads.MobileAds");
            mobileAds.CallStatic("initialize", currentActivity, appId);
        }
    }
}
