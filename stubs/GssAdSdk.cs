// Stand-in for the GssAdSdk ad service, which is not rebuilt: it prints what was asked and shows no ad.
using UnityEngine;

namespace GssAdSdk
{
    public class MelrovikAds
    {
        public static void hideNativeAd()
        {
            Debug.Log("Ad: hide native ad");
        }

        public static void getInterestitial(string placement)
        {
            Debug.Log("Ad: interstitial " + placement);
        }
    }
}
