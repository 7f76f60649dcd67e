/*
 * Drives each job of the game through the engine's frame loop and asserts what a player would see:
 * which panels are active, the time scale, the volume, PlayerPrefs values and the ad and store
 * requests gathered in asked. The tests use the base class's Start(level, bike) and AtRevivePoint
 * along with Game's helpers: Ride and Touch fire triggers at once, and Run(t) runs ceil(64 t)
 * frames of 1/64 s. A delay is tested by bracketing it, so the state must be absent after the
 * first Run and present after the second.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

// One test a job of ../shared/JOBS.md, in its order.
public class Jobs : Scene
{
    [Fact]
    public void PlayALevel()
    {
        (Time.timeScale, AudioListener.volume, QualitySettings.vSyncCount, Application.targetFrameRate) = (0, 0, 1, -1);
        // The assertions show the order: level 2 is levels[1], and bike 1 is bikes[1].
        Start(2, 1);
        Assert.Equal(new[] { false, true, false, false }, Game.play.levels.Select(l => l.activeSelf));
        Assert.Equal(new[] { false, true }, Game.play.bikes.Select(b => b.activeSelf));
        Assert.Equal((1f, 0.6f, 0, 0, SleepTimeout.NeverSleep, 60),
            (Time.timeScale, AudioListener.volume, QualitySettings.vSyncCount, QualitySettings.antiAliasing, Screen.sleepTimeout, Application.targetFrameRate));
        // SendMessage reaches startGame even if that method is private, because the behaviour call
        // looks up non-public methods too.
        Game.play.gameObject.SendMessage("startGame");
        Assert.False(Game.play.cinmaCam.activeSelf || Game.play.controls.activeSelf);
    }

    [Fact]
    public void PauseAndResume()
    {
        Game.play.Pause();
        Assert.Equal((true, 0f, 0f), (Game.pause.activeSelf, Time.timeScale, AudioListener.volume));
        // Resume is expected to bring the volume back to 0.6, the value PlayALevel sees after the
        // start, not to 1.
        Game.play.resume();
        Assert.Equal((false, 1f, 0.6f), (Game.pause.activeSelf, Time.timeScale, AudioListener.volume));
        Assert.Contains("hide the big banner", asked.ToString());
    }

    [Fact]
    public void RestartAndHome()
    {
        var played = Game.play;
        // Lay replaces Game.play with a new manager on the reload, so the old reference is kept
        // only to compare.
        played.Restart();
        Assert.Equal("cars", Engine.scene);
        Assert.NotSame(played, Game.play);
        Game.play.Home();
        Assert.Equal("mainmenu", Engine.scene);
        // Restart and Home are each expected to ask once to hide the big banner, so the log holds
        // the request twice.
        Assert.Equal(2, Regex.Count(asked.ToString(), "hide the big banner"));
    }

    [Fact]
    public void NextLevel()
    {
        Game.play.Next();
        Assert.Equal((true, 0.01f), (GameMenuManager.next, Time.timeScale));
        // 1.9 s is 122 frames (1.906 s), and the extra 0.2 s makes 135 (2.109 s). The level
        // changes in between by way of the menu scene, whose GameMenuManager.Start clears next,
        // raises levelNum and loads cars.
        Game.Run(1.9f);
        Assert.Equal(("cars", 1), (Engine.scene, GameMenuManager.levelNum));
        Game.Run(0.2f);
        Assert.Equal(("cars", 2, false), (Engine.scene, GameMenuManager.levelNum, GameMenuManager.next));
        // levels[1] is level 2, since levelNum is one-based.
        Assert.True(Game.play.levels[1].activeSelf);
    }

    [Fact]
    public void LevelComplete()
    {
        Start(2, 0);
        // Coins already held, to show that the panel adds to them: 10 + 225 = 235.
        PlayerPrefs.SetInt("TotalCoins", 10);
        // Showing the panel runs CompletePanal's OnEnable through SetActive.
        Game.complete.SetActive(true);
        var panel = Game.completePanal;
        // Level 2 reads index 1 of the tables Lay set: score 150, reward 75, and total 150 + 75 =
        // 225.
        Assert.Equal(new[] { "150", "75", "225", "2" }, new[] { panel.score.text, panel.reward.text, panel.total.text, panel.levelnum.text });
        Assert.Equal((235, 2, 1), (PlayerPrefs.GetInt("TotalCoins"), PlayerPrefs.GetInt("unlockstatus"), PlayerPrefs.GetInt("CompletePanalAppearance")));
        Assert.Equal((true, false, true), (panel.completePanalAds.activeSelf, panel.removeAdsPanal.activeSelf, panel.rateusButton.activeSelf));
        Assert.Equal((0f, 0f), (AudioListener.volume, Time.timeScale));
        Assert.Contains("interstitial GP", asked.ToString());
    }

    [Fact]
    public void RateUs()
    {
        Game.completePanal.rate();
        Assert.Equal(1, PlayerPrefs.GetInt("rateusDone"));
        Assert.Contains("the rate page", asked.ToString());
    }

    [Fact]
    public void LevelFailed()
    {
        Start(3, 0);
        // Showing the fail panel runs its OnEnable, which is expected to mute the sound and write
        // level 3.
        Game.fail.SetActive(true);
        Assert.Equal((0f, "3"), (AudioListener.volume, Game.failPanal.levelnum.text));
    }

    // One name that matches several branches runs them all.
    [Fact]
    public void ZonesRunEveryBranchTheirNameMatches()
    {
        // A null level puts the zone at the root, at the origin, and active.
        var zone = Game.Zone("Activate_Rigidbody Open_doors OpenChangarees Activate_Car_Script Heli_Up_Trigger Heli_Forward_Trigger changarees", null, default, 0);
        var script = zone.GetComponent<triggerscript>();
        // Each target starts in the state its branch must change: gravity off, the door animator
        // disabled, the changaree hidden, the car's driver disabled and the music playing.
        script.objects = new[] { Game.Make("Crate") };
        var body = script.objects[0].AddComponent<Rigidbody>();
        body.useGravity = false;
        script.doors = new[] { Game.Make("Door") };
        var door = script.doors[0].AddComponent<Animator>();
        door.enabled = false;
        script.changaree = Game.Make("Changaree", active: false);
        script.car = Game.Make("Car");
        var drive = script.car.AddComponent<AutoMoveAndRotate>();
        (drive.enabled, drive.movePerSecond) = (false, Vector3.forward * 10);
        script.helicopter = Game.Make("Helicopter");
        // Turned 90 degrees about Z, its own up axis points along world -X, so x = -2 means it
        // moved 2 units along that axis. The unturned helicopter2 moves 8 on world Y.
        script.helicopter.transform.eulerAngles = new Vector3(0, 0, 90);
        script.helicopter2 = Game.Make("Helicopter 2");
        script.changarees = zone.AddComponent<AudioSource>();
        script.music = Game.Make("Music").AddComponent<AudioSource>();
        script.music.Play();

        // Touch fires the trigger once; the second of frames after it lets the moving branches
        // run.
        Game.Touch(Game.bike, zone);
        Game.Run(1);
        Assert.True(body.useGravity && door.enabled && script.changaree.activeSelf && drive.enabled && script.changarees.isPlaying);
        Assert.False(script.music.isPlaying);
        Assert.Equal(10, script.car.transform.position.z, 3);
        Assert.Equal(-2, script.helicopter.transform.position.x, 3);
        Assert.Equal(8, script.helicopter2.transform.position.y, 3);
    }

    [Fact]
    public void Crash()
    {
        Game.Ride(Game.die);
        // After 10 frames (0.156 s) it is too soon; after 7 more (0.266 s in all) the fail panel
        // is up.
        Game.Run(0.15f);
        Assert.False(Game.fail.activeSelf);
        Game.Run(0.1f);
        Assert.True(Game.fail.activeSelf);
    }

    [Fact]
    public void Finish()
    {
        var body = Game.bike.GetComponent<Rigidbody>();
        Game.Ride(Game.end);
        // The camera stops following as soon as the trigger fires, before any frame runs.
        Assert.Null(Game.mainCamera.GetComponent<RCC_Camera>().playerCar);
        // 42 frames (0.656 s), then 49 (0.766 s): the bike turns kinematic in between. The
        // complete panel follows between 94 frames (1.469 s) and 101 frames (1.578 s).
        Game.Run(0.65f);
        Assert.False(body.isKinematic);
        Game.Run(0.1f);
        Assert.True(body.isKinematic);
        Game.Run(0.7f);
        Assert.False(Game.complete.activeSelf);
        Game.Run(0.1f);
        Assert.True(Game.complete.activeSelf);
    }

    [Fact]
    public void SpinningProps()
    {
        // Each prop's name picks its turn. The expected angles are those after one second, kept in
        // 0 to 360 by Transform.Rotate.
        var turns = new (string name, float x, float y, float z)[] { ("Blade", 0, 20, 0), ("fan", 0, 0, 30), ("Lamba", 0, 0, 50), ("cross", 0, 50, 0),
            ("Main_Rotor", 0, 140, 0), ("Save Point 1", 0, 310, 0), ("Save Poin2", 0, 20, 0), ("Main_Roto1", 0, 0, 140), ("Check Point 03", 0, 0, 150) };
        var props = turns.Select(t => Game.Make(t.name).AddComponent<rotationscript>().transform)
            .Append(Game.Make("Blade").AddComponent<RotationOblect>().transform).ToList();
        var after = turns.Select(t => new Vector3(t.x, t.y, t.z)).Append(new Vector3(0, 120, 0)).ToList();
        Game.Run(1);
        Assert.Equal(after, props.Select(p => p.eulerAngles));
        // At time scale 0 the deltaTime is 0, so another second must leave every angle as it was.
        Time.timeScale = 0;
        Game.Run(1);
        Assert.Equal(after, props.Select(p => p.eulerAngles));
    }

    [Fact]
    public void ReviveByVideo()
    {
        Game.Ride(Game.reviveZone);
        Game.Ride(Game.die);
        // The revive zone is passed before the crash, and 0.3 s lets the fail panel come up, as in
        // Crash.
        Game.Run(0.3f);
        Game.offer.GetComponent<WatchVideoCaller>().showvideo();
        // One frame, because the video ends in the next Update. The bike is then expected at the
        // revive point, held kinematic, at time scale 0.1 under the loading screen.
        Game.Run(Game.Step);
        AtRevivePoint(kinematic: true);
        Assert.Equal((0.1f, true), (Time.timeScale, Game.loading.activeSelf));
        // 2.9 s (186 frames) is still loading. 0.2 s more (199 frames, 3.109 s) frees the bike,
        // sets the time scale back to 1 and hides both panels.
        Game.Run(2.9f);
        Assert.True(Game.loading.activeSelf);
        Game.Run(0.2f);
        AtRevivePoint(kinematic: false);
        Assert.Equal((1f, false, false), (Time.timeScale, Game.fail.activeSelf, Game.loading.activeSelf));
    }

    [Fact]
    public void BackToRevivePointInGame()
    {
        Game.Ride(Game.reviveZone);
        // Riding on to the end zone moves the bike away, so AtRevivePoint can pass only if
        // resumeGame moved it back.
        Game.Ride(Game.end);
        Game.offer.GetComponent<watchVideoToResume>().resumeGame();
        AtRevivePoint(kinematic: true);
        // After 23 frames (0.359 s) the bike is no longer kinematic.
        Game.Run(0.35f);
        AtRevivePoint(kinematic: false);
    }

    [Fact]
    public void ReviveOfferCountdown()
    {
        var cooldown = Game.offer.GetComponent<watchVideoToResume>().cooldown;
        Game.fail.SetActive(true);
        // 160 frames, exactly 2.5 s, puts the bar half way.
        Game.Run(2.5f);
        Assert.Equal(0.5, cooldown.fillAmount, 3);
        Assert.True(Game.offer.activeSelf);
        // 167 more frames make 5.109 s in all; by then the offer is gone, the fail ad shows and an
        // interstitial has been asked for.
        Game.Run(2.6f);
        Assert.Equal((false, true), (Game.offer.activeSelf, Game.failAd.activeSelf));
        Assert.Contains("interstitial GP", asked.ToString());
    }

    [Fact]
    public void SkipALevelByVideo()
    {
        // Home lays mainmenu, which sets Game.menu.
        Game.play.Home();
        var caller = Game.menu.GetComponent<WatchVideoCaller>();
        caller.showvideo1(3);
        // One frame lets the video end and the reward apply.
        Game.Run(Game.Step);
        Assert.Equal(3, PlayerPrefs.GetInt("unlockstatus"));
        // A lower level leaves unlockstatus at 3, since skipLevel only raises it.
        caller.showvideo1(2);
        Game.Run(Game.Step);
        Assert.Equal(3, PlayerPrefs.GetInt("unlockstatus"));
    }

    [Fact]
    public void LoadingScreen()
    {
        var screen = Game.loading.GetComponent<loadingscreen>();
        Game.loading.SetActive(true);
        // After 2074 frames (32.406 s) the screen is still cooling down; 64 more frames (33.406 s)
        // and it is done.
        Game.Run(32.4f);
        Assert.True(screen.coolingDown);
        Game.Run(1);
        Assert.False(screen.coolingDown);
        Assert.Equal(0.9286, screen.loadingBar.fillAmount, 3);
    }
}
