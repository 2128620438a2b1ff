using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Событие покупки оружия; слушатели задаются в сцене
/// </summary>
public class OnBuySomeWeapons : MonoBehaviour
{
    public UnityEvent unityActionBuySomeWeapon = new UnityEvent();
}
