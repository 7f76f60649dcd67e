/*
 * Drives one-shot level events from trigger volumes, using the trigger object's own name to pick
 * which actions run. When the player enters, matching branches enable physics, animators or
 * scripts on listed objects, set flags that Update reads to move helicopters, play or stop audio,
 * or schedule fail and win screens with Invoke. Other branches react to a helicopter-tagged
 * collider or to loose rigidbodies entering a death trigger.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class triggerscript : MonoBehaviour
{
    
    public GameObject[] objects;
    public GameObject[] doors;
    public GameObject changaree;
    public GameObject failImage;
    public GameObject mainCam;
    public GameObject helicopter;
    public GameObject helicopter2;
    public GameObject completeImage;
    /// <summary>
    /// Set once by a trigger and never cleared, so the helicopter keeps climbing every frame
    /// afterwards.
    /// </summary>
    bool heliup;
    bool heliforward;
    public AudioSource checkpoint;
    public AudioSource changarees;
    public AudioSource music;
    public GameObject car;
    public GameObject playerCar;
    void Start()
    {
       
    }
   
  
   
   
    void Update()
    {
        if (heliup)
        {
            // Translate defaults to local space, so this moves along the helicopter's own up axis
            // at 2 units per second regardless of frame rate.
            helicopter.transform.Translate(Vector3.up * Time.deltaTime*2f);
        }
        if (heliforward)
        {
            helicopter2.transform.Translate(Vector3.up * Time.deltaTime*8f);
        }
        
    }
   
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            // Checks use substring matching and are not chained with else, so a trigger whose name
            // contains several keys runs every matching branch.
            if (gameObject.name.Contains("Activate_Rigidbody"))
            {
                foreach (GameObject obj in objects)
                {
                    obj.GetComponent<Rigidbody>().useGravity = true;
                }
            }
            if (gameObject.name.Contains("Open_doors"))
            {
                foreach (GameObject door in doors)
                {
                    door.GetComponent<Animator>().enabled=true;
                }
            }
            if (gameObject.name.Contains("OpenChangarees"))
            {
                changaree.SetActive(true);

            }
            if (gameObject.name.Contains("Heli_Up_Trigger"))
            {
                heliup = true;
               
            }
            if (gameObject.name.Contains("Heli_Forward_Trigger"))
            {
                heliforward = true;
            }
            if (gameObject.name.Contains("Die"))
            {
                print("Die");
                // Delayed by 0.2 seconds of scaled time, so a time scale of zero would hold the
                // fail panel back.
                Invoke("failPanal", 0.2f);
            }
            if (gameObject.name.Contains("EndCube"))
            {
                mainCam.GetComponent<RCC_Camera>().playerCar = null;
                // Saved so rigidBody can freeze this car 0.7 s later; the win image follows at 1.5
                // s.
                playerCar = other.gameObject;
              
                Invoke("rigidBody", 0.7f);
                Invoke("winImage", 1.5f);
            }
            if (gameObject.name.Contains("SavePoint"))
            {
                gameObject.SetActive(false);
            }
            if (gameObject.name.Contains("Activate_Car_Script"))
            {
                car.GetComponent<AutoMoveAndRotate>().enabled = true;
            }
            if(gameObject.name.Contains("Check Point"))
            {
                checkpoint.Play();
                gameObject.SetActive(false);
            }
            if (gameObject.name.Contains("changarees"))
            {
                changarees.Play();
                music.Stop();
            }
        }
        if(other.tag=="UH_60"&&gameObject.name.Contains("Heli_Off"))
        {
            gameObject.SetActive(false);
            Destroy(helicopter2);
        }
        if (other.CompareTag("Rigidbodies") && gameObject.name.Contains("Die"))
        {
            if (other.attachedRigidbody)
            {
                other.attachedRigidbody.useGravity = false;
            }
            other.gameObject.SetActive(false);
        }
    }
    void failPanal()
    {
        failImage.SetActive(true);
    }
    void rigidBody()
    {
        playerCar.GetComponent<Rigidbody>().isKinematic = true;
    }
    void winImage()
    {
        completeImage.SetActive(true);
    }
} 
