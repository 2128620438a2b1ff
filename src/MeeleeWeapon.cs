using UnityEngine;

/// <summary>
/// Холодное оружие
/// </summary>
public class MeeleeWeapon : Weapon
{
    // Бьёт первого, кто стоит впереди в пределах досягаемости
    public override void SingleAttack(float strength)
    {
        OnStaminaConsumingMethod();
        RaycastHit hit;
        if (Physics.Raycast(transform.position, transform.forward, out hit, range))
        {
            DealDamage(hit.collider, damage * strength);
        }
    }
}
