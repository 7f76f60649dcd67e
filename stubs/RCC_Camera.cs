// Stand-in for the camera of an outside car-controller asset: while playerCar is set, the camera follows that car.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;

    void Update()
    {
        if (playerCar)
        {
            transform.position = playerCar.transform.position;
        }
    }
}
