/*
 * Each attack takes stamina, spawns the projectile at fireSpot and sets its Rigidbody velocity to
 * fireSpot.forward × strength, so strength is the launch speed.
 */
using UnityEngine;

/// <summary>
/// Метательное оружие
/// </summary>
public class ThrowingWeapon : Weapon
{
    public GameObject projectile; // Префаб снаряда

    public override void SingleAttack(float strength)
    {
        OnStaminaConsumingMethod();
        GameObject thrown = Instantiate(projectile, fireSpot.position, fireSpot.rotation);
        thrown.GetComponent<Rigidbody>().velocity = fireSpot.forward * strength;
    }
}
