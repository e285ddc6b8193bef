/*
 * Receives the Java ad callbacks. AndroidJavaProxy calls these methods by name when the Java
 * listener interface fires, so they must keep the Java method names; each one forwards its param
 * to the IAdListener.
 */
using System;
using UnityEngine;
using SDK.Common;

namespace SDK.Android
{
    class AdListener : AndroidJavaProxy
    {	
        private IAdListener listener;

        /// <summary>
        /// The base constructor names the Java interface this proxy implements.
        /// </summary>
        internal AdListener(IAdListener listener) : base(Utils.UnityAdsListenerClassName)
        {
			this.listener = listener;
		}

        void onLoaded(String param)
        {
            listener.onLoaded(param);
		}

        void onError(String param)
        {
            listener.onError(param);
		}

        void onDismissed(String param)
        {
            listener.onDismissed(param);
		}
    }
}
