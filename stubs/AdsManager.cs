// Stand-in for the ad and store services' AdsManager. No ad network or store can be had here: each
// call logs what it would open, and no rewarded video is ever loaded unless a test's own call sets
// rewardedVideoLoaded.
using UnityEngine;

public class AdsManager
{
    public static AdsManager instance = new AdsManager();
    public bool rewardedVideoLoaded;

    public void ShowInterstitial()
    {
        Debug.Log("AdsManager: interstitial ad");
    }

    public void ShowAppLovin()
    {
        Debug.Log("AdsManager: AppLovin ad");
    }

    public void ShowRewardedVideo()
    {
        Debug.Log("AdsManager: rewarded video");
    }

    public bool CheckRewardedVideoIsAvailable()
    {
        return rewardedVideoLoaded;
    }

    public void MoreApps()
    {
        Debug.Log("AdsManager: more apps page");
    }

    public void RateUs()
    {
        Debug.Log("AdsManager: store rating page");
    }
}
