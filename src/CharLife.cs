using UnityEngine;

/// <summary>
/// Здоровье персонажа
/// </summary>
public class CharLife : MonoBehaviour, IFire
{
    public float CurrentHealth = 100;

    public float FireResistance { get; set; } // 0 - огонь перекидывается на персонажа

    public void DealFireDamage(float damage)
    {
        CurrentHealth -= damage;
    }
}
