/*
 * Ad client used outside Android builds: each call only writes a Debug.Log line, and none reaches
 * the listener, so AdLoaded, AdError and AdDismissed never fire.
 */
using UnityEngine;

namespace SDK.Common
{
    class DummyAdClient : IntertitialAdClient
    {
        private IAdListener listener;

        public DummyAdClient(IAdListener listener)
        {
            this.listener = listener;
            Debug.Log("Created DummyAdClient");
        }

        public void setAdListener()
        {
			Debug.Log("Dummy set ads listener");
		}

        public void loadAds(string param)
        {
			Debug.Log("Dummy load ad with activity, param = " + param);
		}

        public void loadAndShowAds(string param)
        {
			Debug.Log("Dummy load & show ad with activity, param = " + param);
		}

        /// <summary>
        /// With no load event, GamePlay's loaded flags stay false, so its show methods take their
        /// fallback paths.
        /// </summary>
        public void showAds(string param)
        {
			Debug.Log("Dummy show ad with activity, param = " + param);
		}

        public void showTest(string str)
        {
			Debug.Log("Dummy " + str);
		}
    }
}
