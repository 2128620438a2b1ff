// Stand-in for the car-controller package's RCC_Camera: holds the player's car.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public Transform playerCar;
}
