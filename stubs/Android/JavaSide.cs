// Stand-in of the ad SDK's Java side, an ad service (plain: no ad is fetched or shown), in the
// classes that src/SDK/Android/Utils.cs names. A load answers on a later frame; a shown ad prints
// its placement and is dismissed on a later frame.
using System;
using UnityEngine;

namespace com.unity3d.player
{
    public class UnityPlayer
    {
        public static AndroidJavaObject currentActivity = new AndroidJavaObject("android.app.Activity");
    }
}

namespace com.obvofen
{
    public class Action
    {
        public static void start(AndroidJavaObject activity, string appId)
        {
            Console.WriteLine("sdk start " + appId);
        }

        public static void showTest(AndroidJavaObject activity, string text)
        {
            Console.WriteLine("toast " + text);
        }
    }
}

namespace com.obvofen.m
{
    public class IAds
    {
        static AndroidJavaProxy listener;

        /// <summary>
        /// While set, every load fails; only tests set it.
        /// </summary>
        public static bool failLoads;

        public static void setAdsListener(AndroidJavaProxy proxy)
        {
            listener = proxy;
        }

        public static void loadAds(string param, AndroidJavaObject activity)
        {
            listener.Invoke(failLoads ? "onError" : "onLoaded", new object[] { param });
        }

        public static void showAds(string param, AndroidJavaObject activity)
        {
            Console.WriteLine("ad " + param);
            listener.Invoke("onDismissed", new object[] { param });
        }

        public static void loadAndShowAds(string param, AndroidJavaObject activity)
        {
            loadAds(param, activity);
            if (!failLoads)
                Engine.Later(() => showAds(param, activity));
        }
    }
}
