// Stand-in for the ad service and the store (AdsMainManagerController, AdCalling, AdCallingHelper, AGameUtils):
// it shows no ad and opens no page, but prints what it is asked for; a rewarded video ends on the next frame.
using System;
using UnityEngine;

public class AdsMainManagerController
{
    public enum AdType { GP }

    public static AdsMainManagerController instance = new AdsMainManagerController();
    public static event EventHandler videocomplete;

    public void removeall_rewardevent() => videocomplete = null;

    // The video ends on a later frame, never inside this call.
    public void loadReward_VideoAd()
    {
        Debug.Log("Ad asked for: rewarded video");
        new GameObject("Rewarded video").AddComponent<Video>();
    }

    class Video : MonoBehaviour
    {
        void Update()
        {
            Destroy(gameObject);
            Debug.Log("Ad: rewarded video watched to the end");
            videocomplete?.Invoke(instance, EventArgs.Empty);
        }
    }
}

public static class AdCalling
{
    public static void showAd(AdsMainManagerController.AdType type) => Debug.Log("Ad asked for: interstitial " + type);
}

public class AdCallingHelper
{
    public static AdCallingHelper AdCallingHelper_ins = new AdCallingHelper();

    public void HideBigBanner() => Debug.Log("Ad asked for: hide the big banner");
}

public static class AGameUtils
{
    public static void rateUsLink() => Debug.Log("Store asked for: the rate page");
}
