/*
 * Exercises game rules in the scene that Scene loads, one rule per test: what the complete panel
 * shows, which trigger zones turn off, the die zone's effect on props, the watch-video countdown
 * and the skip request. Each test starts with cleared PlayerPrefs, so the keys set here are the
 * only saved state. Tests drive the scene through Game helpers, then assert on active flags and
 * PlayerPrefs.
 */
using UnityEngine;
using Xunit;

// The rules and branches that the jobs rest on.
public class Rules : Scene
{
    [Fact]
    public void CompletePanelShowsRemoveAdsEverySecondTimeUntilPaid()
    {
        var panel = Game.completePanal;
        PlayerPrefs.SetInt("CompletePanalAppearance", 1);
        Game.complete.SetActive(true);
        Assert.Equal((true, false), (panel.removeAdsPanal.activeSelf, panel.completePanalAds.activeSelf));
        Game.complete.SetActive(false);
        // The counter is set back to 1, so AdsUnlock is the only change from the first pass, and
        // it alone accounts for the ads panel showing.
        PlayerPrefs.SetInt("AdsUnlock", 1);
        PlayerPrefs.SetInt("CompletePanalAppearance", 1);
        Game.complete.SetActive(true);
        Assert.True(panel.completePanalAds.activeSelf);
    }

    [Fact]
    public void ReplayKeepsUnlockstatusAndRatingHidesRateUs()
    {
        PlayerPrefs.SetInt("unlockstatus", 3);
        PlayerPrefs.SetInt("rateusDone", 1);
        Game.complete.SetActive(true);
        Assert.Equal(3, PlayerPrefs.GetInt("unlockstatus"));
        Assert.False(Game.completePanal.rateusButton.activeSelf);
    }

    [Fact]
    public void ZonesThatTurnThemselvesOff()
    {
        var save = Game.Zone("SavePoint", null, default, 0);
        var heliOff = Game.Zone("Heli_Off", null, default, 0);
        // The chained assignment makes heli the same object that triggerscript holds as
        // helicopter2.
        var heli = heliOff.GetComponent<triggerscript>().helicopter2 = Game.Make("UH_60", tag: "UH_60");
        heli.AddComponent<Collider>();
        Game.Ride(Game.checkPoint);
        Game.Ride(save);
        Game.Touch(heli, heliOff);
        Assert.True(Game.checkPoint.GetComponent<AudioSource>().isPlaying);
        // Including heli uses Unity's object-to-bool conversion, which is false once the object is
        // destroyed.
        Assert.False(Game.checkPoint.activeSelf || save.activeSelf || heliOff.activeSelf || heli);
    }

    [Fact]
    public void DieZoneTakesPropsAndOnlyThePlayerTriggers()
    {
        var prop = Game.Make("Crate", tag: "Rigidbodies");
        prop.AddComponent<Collider>();
        var body = prop.AddComponent<Rigidbody>();
        Game.Touch(prop, Game.die);
        // This untagged stone touches the checkpoint, and the checkpoint stays active afterwards.
        Game.Touch(Game.Make("Stone").AddComponent<Collider>().gameObject, Game.checkPoint);
        Game.Run(0.3f);
        Assert.False(body.useGravity || prop.activeSelf || Game.fail.activeSelf);
        Assert.True(Game.checkPoint.activeSelf);
    }

    [Fact]
    public void OnlyTheObjectNamedWatchVideoCountsDown()
    {
        // The name only begins with "WatchVideo", so after 5.5 seconds the offer is still up and
        // failAd stays hidden.
        Game.offer.name = "WatchVideo 2";
        Game.fail.SetActive(true);
        Game.Run(5.5f);
        Assert.Equal((true, false), (Game.offer.activeSelf, Game.failAd.activeSelf));
    }

    [Fact]
    public void SkipRequestDropsTheReviveHandler()
    {
        Game.play.Home();
        var caller = Game.menu.GetComponent<WatchVideoCaller>();
        caller.showvideo();
        caller.showvideo1(4);
        Game.Run(Game.Step);
        Assert.Equal(4, PlayerPrefs.GetInt("unlockstatus"));
    }
}
