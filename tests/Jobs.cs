using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityStandardAssets.Utility;
using Xunit;

// One test a job of ../shared/JOBS.md, in its order.
public class Jobs : Scene
{
    [Fact]
    public void NextLevel()
    {
        Game.play.Next();
        Assert.Equal((true, 0.01f), (GameMenuManager.next, Time.timeScale));
        Game.Run(1.9f);
        Assert.Equal(("cars", 1), (Engine.scene, GameMenuManager.levelNum));
        Game.Run(0.2f);
        Assert.Equal(("cars", 2, false), (Engine.scene, GameMenuManager.levelNum, GameMenuManager.next));
        Assert.True(Game.play.levels[1].activeSelf);
    }

    [Fact]
    public void SkipALevelByVideo()
    {
        Game.play.Home();
        var caller = Game.menu.GetComponent<WatchVideoCaller>();
        caller.showvideo1(3);
        Game.Run(Game.Step);
        Assert.Equal(3, PlayerPrefs.GetInt("unlockstatus"));
        caller.showvideo1(2);
        Game.Run(Game.Step);
        Assert.Equal(3, PlayerPrefs.GetInt("unlockstatus"));
    }
}
