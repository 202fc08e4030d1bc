/*
 * Event data giving a reward's type and its amount.
 */
using UnityEngine;
using System;

namespace GoogleMobileAds.Api
{
    public class Reward : EventArgs
    {
        public Reward()
        {

        }
        public string Type { get; set; }
        public double Amount { get; set; }

    }
}
