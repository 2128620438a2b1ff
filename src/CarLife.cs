using UnityEngine;

/// <summary>
/// Здоровье машины
/// </summary>
public class CarLife : MonoBehaviour
{
    public float CurrentHealth = 100;
}
