/*
 * Lives on the player and handles respawning: touching a watchVideo-tagged trigger copies the
 * player's pose into posToRestart, and the revive or resume calls teleport the player back to that
 * pose. The rigidbody is made kinematic during the move and released after a short Invoke delay.
 */
using UnityEngine;

public class watchvideo : MonoBehaviour
{
    public GameObject posToRestart;
    public GameObject failPanal;
    public GameObject loading;
   
    void Start()
    {
        
    }

    

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("watchVideo"))
        {
            print("triggerd");
            posToRestart.transform.position = gameObject.transform.position;
            posToRestart.transform.eulerAngles = gameObject.transform.eulerAngles;
        }
    }
    public void watchedViedo()
    {
   
        print("watching");
        print(posToRestart.transform.position);
        // Callers may set time scale to zero first; Invoke runs on scaled time, so raising it to
        // 0.1 lets resumeBike fire after 0.3 scaled seconds, about 3 real seconds.
        Time.timeScale = 0.1f;
        gameObject.transform.GetComponent<Rigidbody>().isKinematic = true;
        gameObject.transform.position = posToRestart.transform.position;
        gameObject.transform.eulerAngles = posToRestart.transform.eulerAngles;
        loading.SetActive(true);
        Invoke("resumeBike", 0.3f);
    }
    void resumeBike()
    {
        Time.timeScale = 1;
        gameObject.transform.GetComponent<Rigidbody>().isKinematic = false;
        failPanal.SetActive(false);
        loading.SetActive(false);
    }
    public void ResumeInGame()
    {
        gameObject.transform.GetComponent<Rigidbody>().isKinematic = true;
        gameObject.transform.position = posToRestart.transform.position;
        gameObject.transform.eulerAngles = posToRestart.transform.eulerAngles;
        Invoke("resumeBikeInGame", 0.3f);
    }
    void resumeBikeInGame()
    {
        gameObject.transform.GetComponent<Rigidbody>().isKinematic = false;
    }
}
