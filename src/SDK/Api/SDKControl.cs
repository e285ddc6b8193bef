/*
 * Front for SDK start-up: forwards startSDK and showTest to the client chosen by SDKClientFactory,
 * which is the Android one under UNITY_ANDROID and a DummyClient otherwise.
 */
using SDK.Common;
using UnityEngine;

namespace SDK.Api
{
    public class SDKControl
    {
        SDKClient client = null;

        public SDKControl()
        {
            client = SDKClientFactory.GetISDKClient();
        }

        public void startSDK(string app_id)
        {
            client.startSDK(app_id);
        }

        public void showTest(string str)
        {
            client.showTest(str);
        }
    }
}
