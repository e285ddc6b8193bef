/*
 * Front for interstitial ads. It gets a platform client from SDKClientFactory, passing itself as
 * the listener, and forwards each call to that client. Callbacks come back through the explicit
 * IAdListener methods, which wrap the placement string in AdListenerEventAgr and raise AdLoaded,
 * AdError or AdDismissed.
 */
using SDK.Common;
using System;
using UnityEngine;

namespace SDK.Api
{
    public class InterstitialAdControl : IAdListener
    {
        /// <summary>
        /// Each event starts with an empty delegate, so raising it never fails when nothing has
        /// subscribed.
        /// </summary>
        public event System.EventHandler<AdListenerEventAgr> AdLoaded = delegate { };
        public event System.EventHandler<AdListenerEventAgr> AdError = delegate { };
        public event System.EventHandler<AdListenerEventAgr> AdDismissed = delegate { };

        IntertitialAdClient client = null;

        public InterstitialAdControl()
        {
            client = SDKClientFactory.GetIAdClient(this);
        }

        #region IAdListener
        /// <summary>
        /// Explicit implementation keeps these callbacks off the public surface; they are reached
        /// only through an IAdListener reference, which the client holds.
        /// </summary>
        void IAdListener.onLoaded(String param)
        {
            var e = new AdListenerEventAgr { adsType = string.Empty, param = param, error = string.Empty };
            AdLoaded(this, e);
        }
        void IAdListener.onError(String param)
        {
            var e = new AdListenerEventAgr { adsType = string.Empty, param = param, error = string.Empty };
            AdError(this, e);
        }
        void IAdListener.onDismissed(String param)
        {
            var e = new AdListenerEventAgr { adsType = string.Empty, param = param, error = string.Empty };
            AdDismissed(this, e);
        }
        #endregion IAdListener

        public void setAdListener()
        {
            client.setAdListener();
        }

        public void loadAds(String param)
        {
            client.loadAds(param);
        }

        public void loadAndShowAds(String param)
        {
            client.loadAndShowAds(param);
        }

        public void showAds(String param)
        {
            client.showAds(param);
        }

        public void showTest(string str)
        {
            client.showTest(str);
        }
    }
}
