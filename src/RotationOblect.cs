using UnityEngine;
using UnityEngine.UI;
public class RotationOblect : MonoBehaviour
{
   
    // Start is called before the first frame update

    void Start()
    {
      
    }

    // Update is called once per frame
    void Update()
    {

                
        // Only objects whose name contains "Blade" spin, at 120 degrees per second about local up.
        if (this.gameObject.name.Contains("Blade"))
        {
            transform.Rotate(Vector3.up * Time.deltaTime * 120);
         }

        


    }
}
