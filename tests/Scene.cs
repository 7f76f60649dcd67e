using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts in "cars", laid out by the example, with PlayerPrefs empty; what the stand-ins print is kept in asked.
public abstract class Scene
{
    protected readonly StringWriter asked = new StringWriter();

    protected Scene()
    {
        PlayerPrefs.DeleteAll();
        GameMenuManager.next = false;
        AdsMainManagerController.instance.removeall_rewardevent();
        Console.SetOut(asked);
        Engine.layScene = Game.Lay;
        Start(1, 0);
    }

    protected static void Start(int level, int bike)
    {
        GameMenuManager.levelNum = level;
        GameMenuManager.bikenum = bike;
        SceneManager.LoadScene("cars");
        Game.Run(Game.Step);
    }

    protected static void AtRevivePoint(bool kinematic)
    {
        Assert.Equal(Game.reviveZone.transform.position, Game.bike.transform.position);
        Assert.Equal(Game.reviveZone.transform.eulerAngles, Game.bike.transform.eulerAngles);
        Assert.Equal(kinematic, Game.bike.GetComponent<Rigidbody>().isKinematic);
    }
}
