/*
 * Requests a rewarded video ad and subscribes one completion handler to the static videocomplete
 * event, which either revives the player or skips levels through a sibling component.
 */
using UnityEngine;

public class WatchVideoCaller : MonoBehaviour
{
    public int skipNum;

    void Start() { }

    public void showvideo()
    {
        AdsMainManagerController.instance.removeall_rewardevent();

        AdsMainManagerController.videocomplete += reviveAfterVideo;
        
        AdsMainManagerController.instance.loadReward_VideoAd();
    }

    void reviveAfterVideo(object sender, System.EventArgs e)
    {
        // Requires a watchVideoToResume component on this GameObject, since GetComponent returns
        // null without one.
        gameObject.GetComponent<watchVideoToResume>().watchVideoToRevive();
    }


    public void showvideo1(int skip)
    {
        AdsMainManagerController.instance.removeall_rewardevent();

        AdsMainManagerController.videocomplete += skipLevelAfterVideo;

        AdsMainManagerController.instance.loadReward_VideoAd();

        // skipLevelAfterVideo reads this when the ad finishes.
        skipNum = skip;
    }

    void skipLevelAfterVideo(object sender, System.EventArgs e)
    {
        // Reads the count that showvideo1 stored after requesting the ad.
        gameObject.GetComponent<GameMenuManager>().skipLevel(skipNum);
    }
}
