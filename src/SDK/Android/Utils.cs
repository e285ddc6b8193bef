/*
 * Fully qualified Java class names that the Android clients look up through JNI; each one must
 * match a class in the Android plugin.
 */
using System;
using UnityEngine;

namespace SDK.Android
{
    class Utils
    {
        public const String ActionClassName = "com.obvofen.Action";
        public const String IAdsClassName = "com.obvofen.m.IAds";
        public const String UnityAdsListenerClassName = "com.obvofen.m.OnAdsListener";
        public const String UnityActivityClassName = "com.unity3d.player.UnityPlayer";
    }
}
