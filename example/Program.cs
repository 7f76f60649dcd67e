// The start: dotnet run --project example -- LEVEL BIKE (1 and 0 when left out). It puts the menu's choice into
// GameMenuManager, loads "cars" and plays one ride, printing after each step what a player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;

// int.Parse throws on anything that isn't a number. levelNum must be 1 to 4 and bikenum 0 or 1, or
// Lay's indexing throws.
GameMenuManager.levelNum = args.Length > 0 ? int.Parse(args[0]) : 1;
GameMenuManager.bikenum = args.Length > 1 ? int.Parse(args[1]) : 0;
// Must be set before the first LoadScene, which calls it to build the scene.
Engine.layScene = Game.Lay;
SceneManager.LoadScene("cars");
// 32 frames; the first one runs each active behaviour's Start.
Game.Run(0.5f);
Show("The level starts: the intro camera plays");
Game.play.gameObject.SendMessage("startGame");
Game.Run(0.5f);
Show("The intro ends (startGame)");
Game.Ride(Game.checkPoint);
Game.Run(0.5f);
Show("The bike passes the checkpoint");
Game.Ride(Game.reviveZone);
Game.Run(0.5f);
Show("The bike rides through the revive point");
Game.Ride(Game.die);
// 20 frames (0.3125 s), past the 0.16 to 0.27 s window in which Crash sees the fail panel appear.
Game.Run(0.3f);
Show("The bike crashes into a Die zone");
// 128 frames; ReviveOfferCountdown still finds the offer on at 2.5 s.
Game.Run(2);
Show("Two seconds of the revive offer");
Game.offer.GetComponent<WatchVideoCaller>().showvideo();
// One frame is enough, because the rewarded video ends in the next frame's Update.
Game.Run(Game.Step);
Show("The video is watched");
// 199 frames, as many as ReviveByVideo's runs of 2.9 s and 0.2 s (186 and 13), after which the
// loading screen is over.
Game.Run(3.1f);
Show("Three seconds later");
Game.Ride(Game.end);
// The first 0.8 s passes the 0.66 to 0.77 s window in which Finish sees the bike turn kinematic.
// The second passes the 1.47 to 1.58 s window for the complete panel.
Game.Run(0.8f);
Show("The bike reaches the EndCube");
Game.Run(0.8f);
Show("1.6 s later");
Game.play.Next();
// Next goes through the menu, whose Start raises levelNum and loads cars again. NextLevel sees
// this happen between 1.9 and 2.1 s, so after 2.2 s Show reads the new scene's objects, which Lay
// has put back into Game's fields.
Game.Run(2.2f);
Show("Next, 2.2 s later");

// Reads Game's fields, so it shows whichever scene Lay built last. A panel counts as on only when
// it is active in the hierarchy, so a child of a hidden panel isn't listed.
static void Show(string step)
{
    Console.WriteLine($"== {step}");
    var panels = new[] { Game.play.cinmaCam, Game.play.controls, Game.pause, Game.fail, Game.offer, Game.failAd, Game.loading,
        Game.complete, Game.completePanal.removeAdsPanal, Game.completePanal.completePanalAds, Game.completePanal.rateusButton, Game.checkPoint };
    // One-based; prints 0 when no level is active, since FindIndex then gives -1.
    var level = Array.FindIndex(Game.play.levels, l => l.activeSelf) + 1;
    Console.WriteLine($"   level {level} shown, {Game.bike.name}; on: {string.Join(", ", panels.Where(p => p.activeInHierarchy).Select(p => p.name))}");
    Console.WriteLine($"   time scale {Time.timeScale:0.##}, volume {AudioListener.volume:0.##}; checkpoint sound {(Game.checkPoint.GetComponent<AudioSource>().isPlaying ? "playing" : "off")}");
    var pose = Game.bike.transform;
    Console.WriteLine($"   bike at {pose.position} turned {pose.eulerAngles}{(Game.bike.GetComponent<Rigidbody>().isKinematic ? ", kinematic" : "")}");
    // A key that was never set reads 0.
    Console.WriteLine($"   TotalCoins {PlayerPrefs.GetInt("TotalCoins")}, unlockstatus {PlayerPrefs.GetInt("unlockstatus")}");
    // These details print only for panels that are themselves active.
    if (Game.fail.activeSelf)
    {
        Console.WriteLine($"   fail panel: level {Game.failPanal.levelnum.text}; offer countdown {Game.offer.GetComponent<watchVideoToResume>().cooldown.fillAmount:0.00}");
    }
    if (Game.loading.activeSelf)
    {
        Console.WriteLine($"   loading bar {Game.loading.GetComponent<loadingscreen>().loadingBar.fillAmount:0.000}");
    }
    if (Game.complete.activeSelf)
    {
        var panel = Game.completePanal;
        Console.WriteLine($"   complete panel: level {panel.levelnum.text}, score {panel.score.text}, reward {panel.reward.text}, total {panel.total.text}");
    }
}
