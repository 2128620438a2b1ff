// Stand-in for the car-controller package's RCC_CarControllerV3, which no registry here serves.
// Plain: only the members the scripts call.
using System.Collections;
using UnityEngine;

public class RCC_CarControllerV3 : MonoBehaviour
{
    public bool engineRunning;

    public IEnumerator StartEngine()
    {
        yield return new WaitForSeconds(1);
        engineRunning = true;
    }
}
