/*
 * Fills a UI image bar each frame while a coroutine started on enable counts down, and stops the
 * filling once that countdown ends.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class loadingscreen : MonoBehaviour
{
    public Image loadingBar;
    private float currCountdownValue;
    public bool coolingDown;
    public float waitTime = 70f;

    private void Start()
    {
    }

    private void OnEnable()
    {
        // Resetting here makes both the fill rate and the countdown start from 70 on every enable.
        waitTime = 70f;
        StartCoroutine(this.StartCountdown(10f));
        this.coolingDown = true;
    }

    private void Update()
    {
        if (this.coolingDown)
        {
            // At a wait time of 70 the bar gains 2/70 per second, so an empty bar would fill in 35
            // seconds.
            this.loadingBar.fillAmount += 2.0f / this.waitTime * Time.deltaTime;
        }
    }

    public IEnumerator StartCountdown(float countdownValue = 10f)
    {
        this.currCountdownValue = this.waitTime;
        // Counting from 70 down by one every half second, the loop runs 65 times (about 32.5
        // seconds), so a bar starting empty stops near 0.93.
        while (this.currCountdownValue > 5f)
        {
            Debug.Log("Countdown: " + this.currCountdownValue);
            yield return new WaitForSeconds(0.5f);
            this.currCountdownValue--;
        }
        if (this.currCountdownValue <= 5f)
        {
            this.coolingDown = false;
            yield return null;
        }
    }
}
