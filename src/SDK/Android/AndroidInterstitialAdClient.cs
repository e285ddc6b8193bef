/*
 * Carries out interstitial ad calls on Android by calling static methods of the Java ads class,
 * passing the placement string and the current Unity activity. setAdListener wraps the C# listener
 * in an AdListener proxy so Java can call back into it. showTest goes through the separate action
 * class, with the activity as the first argument.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
    class AndroidInterstitialAdClient : IntertitialAdClient
    {
        AndroidJavaObject activity;
        AndroidJavaClass action;
        AndroidJavaClass iAds;
        private IAdListener listener;

        public AndroidInterstitialAdClient(IAdListener listener)
        {
			this.listener = listener;
			AndroidJavaClass player = new AndroidJavaClass(Utils.UnityActivityClassName);
			// UnityPlayer keeps the running activity in its static currentActivity field; it is
			// read once here and reused for every call.
			activity = player.GetStatic<AndroidJavaObject>("currentActivity");
			action = new AndroidJavaClass(Utils.ActionClassName);
            iAds = new AndroidJavaClass(Utils.IAdsClassName);
		}

        public void setAdListener()
        {
            iAds.CallStatic("setAdsListener", new object[] { new AdListener(listener) });
        }

        public void loadAds(string param)
        {
            iAds.CallStatic("loadAds", new object[] { param, activity });
		}

        public void loadAndShowAds(string param)
        {
            iAds.CallStatic("loadAndShowAds", new object[] { param, activity });
		}

        public void showAds(string param)
        {
			iAds.CallStatic("showAds", new object[]{param, activity});
		}

        public void showTest(string str)
        {
			action.CallStatic("showTest", new object[]{activity, str});
		}
    }
}
