/*
 * Event data for ad callbacks; InterstitialAdControl fills only param and sets the other two to
 * empty strings.
 */
using SDK.Common;
using System;
using UnityEngine;

namespace SDK.Api
{
    public class AdListenerEventAgr : EventArgs
    {
        public String adsType { get; set; }
        public String param { get; set; }
        public String error { get; set; }	
    }
}
