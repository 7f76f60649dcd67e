using UnityEngine;
using UnityEngine.SceneManagement;

public class GameMenuManager : MonoBehaviour
{
    // levelNum is 1-based, the level being played; bikenum indexes from 0.
    public static int levelNum = 1;
    public static int bikenum;
    // Set by GamePlayManager.Next before it loads the menu.
    public static bool next;

    void Start()
    {
        if (next)
        {
            next = false;
            levelNum++;
            SceneManager.LoadScene("cars");
        }
    }

    public void skipLevel(int level)
    {
        // As on the complete panel, unlockstatus only grows.
        if (PlayerPrefs.GetInt("unlockstatus") < level)
        {
            PlayerPrefs.SetInt("unlockstatus", level);
        }
    }
}
