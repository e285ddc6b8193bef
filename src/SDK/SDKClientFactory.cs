using UnityEngine;
using SDK.Android;
using SDK.Common;

namespace SDK
{
    class SDKClientFactory
    {
        #if UNITY_ANDROID
        internal static SDKClient GetISDKClient()
        {
            return new AndroidSDKClient();
		}

        internal static IntertitialAdClient GetIAdClient(IAdListener listener)
        {
            return new AndroidInterstitialAdClient(listener);
		}

        #elif UNITY_IPHONE
        internal static SDKClient GetISDKClient()
        {
            return new DummyClient();
		}

        internal static IntertitialAdClient GetIAdClient(IAdListener listener)
        {
            return new DummyAdClient(listener);
		}
        #else
		internal static SDKClient GetISDKClient()
        {
            return new DummyClient();
		}

        internal static IntertitialAdClient GetIAdClient(IAdListener listener)
        {
            return new DummyAdClient(listener);
		}
        #endif
    }
}
