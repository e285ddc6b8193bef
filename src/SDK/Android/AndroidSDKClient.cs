/*
 * Starts the SDK on Android by calling the Java action class's static "start" with the current
 * activity and the app id; showTest goes through the same class.
 */
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
    class AndroidSDKClient : SDKClient
    {
        AndroidJavaObject activity;
        AndroidJavaClass action;

        public AndroidSDKClient()
        {
            AndroidJavaClass player = new AndroidJavaClass(Utils.UnityActivityClassName);
			activity = player.GetStatic<AndroidJavaObject>("currentActivity");
            action = new AndroidJavaClass(Utils.ActionClassName);
		}

        public void startSDK(string app_id)
        {
            action.CallStatic("start", new object[] { activity, app_id });
		}

        public void showTest(string str)
        {
			action.CallStatic("showTest", new object[]{activity, str});
		}
    }
}
