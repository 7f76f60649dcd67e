/*
 * Spins its GameObject every frame, at an axis and speed chosen by substrings of its name. Each
 * check is independent, so a name that matches several substrings gets every matching rotation.
 * Speeds are in degrees per second scaled by deltaTime, so they do not depend on frame rate and
 * stop while timeScale is 0.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using System;
public class rotationscript : MonoBehaviour
{
   
    // Start is called before the first frame update

    void Start()
    {
       
    }

    // Update is called once per frame
    void Update()
    {
        if (this.gameObject.name.Contains("Blade"))
        {
            // At 20 degrees per second, a blade takes 18 seconds per full turn.
            transform.Rotate(Vector3.up * 20 * Time.deltaTime);
         }

        if (this.gameObject.name.Contains("fan"))
        {
            transform.Rotate(Vector3.forward * 30 * Time.deltaTime);
        }

        if (this.gameObject.name.Contains("Lamba"))
        {
            transform.Rotate(Vector3.forward * 50 * Time.deltaTime);
        }

        if (this.gameObject.name.Contains("cross"))
        {
            transform.Rotate(Vector3.up * 50 * Time.deltaTime);
        }

        if (this.gameObject.name.Contains("Main_Rotor"))
        {
            // 500 degrees per second is about 1.4 turns per second.
            transform.Rotate(Vector3.up * 500 * Time.deltaTime);
        }
        if (this.gameObject.name.Contains("Save Point 1"))
        {
            // Rotating about Vector3.down turns this object the opposite way to the up-axis cases.
            transform.Rotate(Vector3.down * 50 * Time.deltaTime);
        }
        if (this.gameObject.name.Contains("Save Poin2"))
        {
            transform.Rotate(Vector3.up * 20 * Time.deltaTime);
        }
        if (this.gameObject.name.Contains("Main_Roto1"))
        {
            transform.Rotate(Vector3.forward * 500 * Time.deltaTime);
        }
        if (this.gameObject.name.Contains("Check Point 03"))
        {
            transform.Rotate(Vector3.forward * 150 * Time.deltaTime);
        }
    }
}
