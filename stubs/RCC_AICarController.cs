// Stand-in for the car-controller package's RCC_AICarController: holds the target it chases. Driving
// is the package's part and is not done here.
using UnityEngine;

public class RCC_AICarController : MonoBehaviour
{
    public Transform target;
}
