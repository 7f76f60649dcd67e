/*
 * Runs the revive offer panel: enabling the object named WatchVideo starts a countdown and a
 * filling cooldown image, and if the countdown ends the panel hides itself, shows the failure ad
 * panel and requests an ad. Its buttons hand the actual revive or resume to the watchvideo
 * component on the Player-tagged object.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class watchVideoToResume : MonoBehaviour
{
    public GameObject Player;
    private float currCountdownValue;
    public Image cooldown;
    public bool coolingDown;
    public GameObject failAd;
    public float waitTime = 10f;
    // Start is called before the first frame update
    private void Start()
    {
        Player = GameObject.FindGameObjectWithTag("Player");
    }
    private void OnEnable()
    {
        if (gameObject.name == "WatchVideo")
        {
            waitTime = 10f;
            cooldown.fillAmount = 0;
            StartCoroutine(StartCountdown(10f));
            coolingDown = true;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (coolingDown)
        {
            // Adds 2/waitTime per second, so with waitTime 10 the image fills in 5 seconds,
            // matching the countdown below.
            cooldown.fillAmount += 2.0f / waitTime * Time.deltaTime;
        }

    }
    public void watchVideoToRevive()
    {
        print("watched");
        Time.timeScale = 0;
        
        Player.GetComponent<watchvideo>().watchedViedo();
    }
    public void resumeGame()
    {
        Player = GameObject.FindGameObjectWithTag("Player");

        Player.GetComponent<watchvideo>().ResumeInGame();
    }

    public IEnumerator StartCountdown(float countdownValue = 10)
    {
        currCountdownValue = waitTime;
        while (currCountdownValue > 0)
        {
            Debug.Log("Countdown: " + currCountdownValue);
            // Ten steps of 0.5 s each make the countdown last 5 scaled seconds when waitTime is
            // 10.
            yield return new WaitForSeconds(0.5f);
            currCountdownValue--;
        }
        if (currCountdownValue <= 0)
        {
            gameObject.SetActive(false);
            failAd.SetActive(true);
            AdCalling.showAd(AdsMainManagerController.AdType.GP);
            yield return null;
        }
    }
}
