/*
 * Event data carrying the custom native template ad for an event.
 */
using UnityEngine;
using System;

namespace GoogleMobileAds.Api
{
    public class CustomNativeEventArgs : EventArgs
    {
        public CustomNativeEventArgs()
        {

        }
        public CustomNativeTemplateAd nativeAd {get; set; }
    }

}
