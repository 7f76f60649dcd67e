using UnityEngine;

public class WatchVideoCaller : MonoBehaviour
{
    public int skipNum;

    void Start() { }

    public void showvideo()
    {
        // Clear earlier reward handlers first, so a finished ad triggers only this request's
        // reward, never both revive and level skip.
        AdsMainManagerController.instance.removeall_rewardevent();

        AdsMainManagerController.videocomplete += increasetext;
        
        AdsMainManagerController.instance.loadReward_VideoAd();
    }

    void increasetext(object sender, System.EventArgs e)
    {
        gameObject.GetComponent<watchVideoToResume>().watchVideoToRevive();
    }


    public void showvideo1(int skip)
    {
        AdsMainManagerController.instance.removeall_rewardevent();

        AdsMainManagerController.videocomplete += increasetexta;

        AdsMainManagerController.instance.loadReward_VideoAd();

        // increasetexta reads this when the ad finishes.
        skipNum = skip;
    }

    void increasetexta(object sender, System.EventArgs e)
    {
        gameObject.GetComponent<GameMenuManager>().skipLevel(skipNum);
    }
}
