/*
 * Sets up a play scene and handles its pause and navigation buttons. Start activates the level and
 * bike chosen through GameMenuManager's static fields, restores time and volume, and disables
 * VSync so that Update's targetFrameRate takes effect. Pause and resume toggle timeScale, volume
 * and the pause panel. Restart, Home and Next hide the big banner and load a scene. Next also sets
 * GameMenuManager.next before it delays the load.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GamePlayManager : MonoBehaviour
{
    public GameObject[] levels;
    public GameObject[] bikes;
    public GameObject pausePannal;
    public GameObject completepanal;
    public GameObject failPanal;
    public GameObject  mainCamera;
    public GameObject controls;
    public GameObject cinmaCam;
    public int target = 60;
    // Start is called before the first frame update
    void Start()
    {

        // These reset the zero timeScale and volume that the pause and complete panels leave
        // behind.
        Time.timeScale = 1;       
        AudioListener.volume = 0.6f;
        // levelNum is 1-based, so level 1 activates levels[0]; bikenum is used directly as a
        // 0-based index.
        levels[GameMenuManager.levelNum - 1].SetActive(true);
        bikes[GameMenuManager.bikenum].SetActive(true);
        QualitySettings.vSyncCount = 0; // VSync must be disabled
        QualitySettings.antiAliasing = 0;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
       


    }
    void startGame()
    {
        cinmaCam.SetActive(false);
        controls.SetActive(false);
    }
    // Update is called once per frame

    void Update()
    {

        // This is checked every frame, so a target changed in the Inspector during play applies on
        // the next frame.
        if (Application.targetFrameRate != target)
        {
            Application.targetFrameRate = target;
        }
    }

    public void Pause()
    {
       
        pausePannal.SetActive(true);
        Time.timeScale = 0;
        AudioListener.volume = 0;
    }

    public void resume()
    {
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
       
        pausePannal.SetActive(false);
        Time.timeScale = 1;

        AudioListener.volume = 0.6f;
    }

    public void Restart()
    {
        
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
        // The static level and bike selections are unchanged, so Start activates the same ones
        // again.
        SceneManager.LoadScene("cars");
    }

    public void Home()
    {
       
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
        SceneManager.LoadScene("mainmenu");
    }
    public void Next()
    {
        GameMenuManager.next = true;
        // Invoke uses scaled time, so at timeScale 0.01 the 0.02 s delay lasts about 2 s of real
        // time.
        Time.timeScale = 0.01f;
        Invoke("nextScene",0.02f);
        AdCallingHelper.AdCallingHelper_ins.HideBigBanner();
    }

    void nextScene() 
    {
        SceneManager.LoadScene("mainmenu");
    }
}
