// The engine's part, as the editor and the physics engine would do it: lays out each scene that loads,
// sends touches, and runs the frames.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds every object Lay builds in static fields so the host and the tests can reach them. Each
/// scene load overwrites only the fields of the scene it lays, so after a mainmenu load the
/// gameplay fields still point at the old, destroyed objects, and after a gameplay load menu does.
/// </summary>
public static class Game
{
    // A frame's real time: float and double time add it up exactly.
    public const float Step = 1f / 64;

    public static GamePlayManager play;
    public static CompletePanal completePanal;
    public static FailPanal failPanal;
    /// <summary>
    /// Set by Lay; bike is the entry of play.bikes picked by GameMenuManager.bikenum when the scene
    /// is laid.
    /// </summary>
    public static GameObject bike, mainCamera, pause, complete, fail, offer, failAd, loading, checkPoint, reviveZone, die, end, menu;

    /// <summary>
    /// Called by SceneManager.LoadScene through Engine.layScene, after the old objects are gone;
    /// any name but mainmenu gets the gameplay layout. Make runs no OnEnable, so the scripts added
    /// here first get OnEnable from LoadScene's pass over the objects active once Lay returns, or
    /// later when SetActive(true) shows them.
    /// </summary>
    public static void Lay(string scene)
    {
        if (scene == "mainmenu")
        {
            menu = Make("Main Menu");
            menu.AddComponent<GameMenuManager>();
            menu.AddComponent<WatchVideoCaller>();
            return;
        }
        var manager = Make("Gameplay");
        play = manager.AddComponent<GamePlayManager>();
        // Levels 1 to 4 all start hidden; the tests expect the one for levelNum to be shown once
        // the scene starts, so Start(2, 1) shows levels[1].
        play.levels = Enumerable.Range(1, 4).Select(n => Make("Level " + n, active: false)).ToArray();
        play.pausePannal = pause = Make("Pause Panel", active: false);
        play.controls = Make("Controls");
        play.cinmaCam = Make("Intro Camera");

        play.completepanal = complete = Make("Complete Panel", active: false);
        completePanal = complete.AddComponent<CompletePanal>();
        // Indexed by level - 1: level 2 scores 150 and rewards 75, as LevelComplete checks.
        completePanal.levelScores = new[] { 100, 150, 200, 250 };
        completePanal.levelRewards = new[] { 50, 75, 100, 125 };
        completePanal.score = Make("Score", complete).AddComponent<Text>();
        completePanal.reward = Make("Reward", complete).AddComponent<Text>();
        completePanal.total = Make("Total", complete).AddComponent<Text>();
        completePanal.levelnum = Make("Level Number", complete).AddComponent<Text>();
        // A child made with active false stays hidden even when the complete panel is shown, since
        // activeInHierarchy needs both.
        completePanal.removeAdsPanal = Make("Remove Ads Panel", complete, false);
        completePanal.completePanalAds = Make("Ads Panel", complete, false);
        completePanal.rateusButton = Make("Rate Us Button", complete);

        play.failPanal = fail = Make("Fail Panel", active: false);
        failPanal = fail.AddComponent<FailPanal>();
        failPanal.levelnum = Make("Level Number", fail).AddComponent<Text>();
        failAd = Make("Fail Ad", fail, false);
        offer = Make("WatchVideo", fail);
        var countdown = offer.AddComponent<watchVideoToResume>();
        // Bar starts the fill at zero, where an Image starts full.
        countdown.cooldown = Bar("Cooldown", offer);
        countdown.failAd = failAd;
        offer.AddComponent<WatchVideoCaller>();

        loading = Make("Loading", active: false);
        loading.AddComponent<loadingscreen>().loadingBar = Bar("Loading Bar", loading);

        // Two hidden bikes tagged Player. Each gets its own restart point at the origin, but both
        // share the fail and loading panels.
        play.bikes = Enumerable.Range(1, 2).Select(n => Make("Bike " + n, active: false, tag: "Player")).ToArray();
        foreach (var each in play.bikes)
        {
            each.AddComponent<Rigidbody>();
            each.AddComponent<Collider>();
            var revive = each.AddComponent<watchvideo>();
            revive.posToRestart = Make("Restart Point");
            revive.failPanal = fail;
            revive.loading = loading;
        }
        // bikenum must be 0 or 1, or the indexing throws. Changing it later takes effect only on
        // the next load.
        bike = play.bikes[GameMenuManager.bikenum];
        play.mainCamera = mainCamera = Make("Main Camera");
        mainCamera.AddComponent<RCC_Camera>().playerCar = bike;

        // The level's zones, along its road.
        var level = play.levels[GameMenuManager.levelNum - 1];
        // levelNum is used one-based and must be 1 to 4. The zones are children of that level, so
        // they are active in the hierarchy only while it is shown.
        checkPoint = Zone("Check Point", level, new Vector3(0, 0, 50), 0);
        // The checkpoint's sound is its own AudioSource, the one Show reports.
        checkPoint.GetComponent<triggerscript>().checkpoint = checkPoint.AddComponent<AudioSource>();
        reviveZone = Zone("watchVideo", level, new Vector3(5, 2, 120), 30);
        reviveZone.tag = "watchVideo";
        die = Zone("Die", level, new Vector3(40, -6, 190), 60);
        die.GetComponent<triggerscript>().failImage = fail;
        end = Zone("EndCube", level, new Vector3(60, 0, 400), 0);
        end.GetComponent<triggerscript>().mainCam = mainCamera;
        end.GetComponent<triggerscript>().completeImage = complete;
    }

    /// <summary>
    /// The tag is set in the initializer, then the parent, then the activity. SetActive(true) on a
    /// new object changes nothing, and SetActive(false) only hides it, so Make runs no OnEnable. A
    /// null parent leaves the object at the root.
    /// </summary>
    public static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.parent = parent?.transform;
        made.SetActive(active);
        return made;
    }

    static Image Bar(string name, GameObject parent)
    {
        var bar = Make(name, parent).AddComponent<Image>();
        bar.fillAmount = 0;
        return bar;
    }

    /// <summary>
    /// The heading turns the zone about Y only, and Ride copies this pose to the bike. The Collider
    /// is what Touch hands to the other side.
    /// </summary>
    public static GameObject Zone(string name, GameObject level, Vector3 position, float heading)
    {
        var zone = Make(name, level);
        zone.transform.position = position;
        zone.transform.eulerAngles = new Vector3(0, heading, 0);
        zone.AddComponent<Collider>();
        zone.AddComponent<triggerscript>();
        return zone;
    }

    // As the physics engine does, each side of the touch gets OnTriggerEnter with the other's collider.
    public static void Touch(GameObject one, GameObject other)
    {
        // A side whose behaviours have no OnTriggerEnter is skipped.
        one.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
        other.SendMessage("OnTriggerEnter", one.GetComponent<Collider>());
    }

    // The bike rides into the zone, taking the road's pose there.
    public static void Ride(GameObject zone)
    {
        // No frames run here, so anything that waits on time needs a Run afterwards.
        bike.transform.position = zone.transform.position;
        bike.transform.eulerAngles = zone.transform.eulerAngles;
        Touch(bike, zone);
    }

    /// <summary>
    /// Runs whole frames of Step real seconds while the sum is under seconds, so it runs
    /// ceil(seconds * 64) frames. Run(0.3f) runs 20 frames (0.3125 s), Run(Step) exactly one, and
    /// Run(0) none. Each frame's deltaTime is Step times the time scale.
    /// </summary>
    public static void Run(float seconds)
    {
        for (float run = 0; run < seconds; run += Step)
        {
            Engine.Frame(Step);
        }
    }
}
