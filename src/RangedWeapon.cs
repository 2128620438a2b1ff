/*
 * Every shot takes stamina first, even with too little ammo; with enough, it spends
 * bulletsConsumedPerShot, restarts the sound, shows the flash until FireOff runs 0.1 s later, and
 * damages what a ray from fireSpot hits within range. With 5 rounds at 2 per shot: 3, 1, then no
 * more shots.
 */
using UnityEngine;

/// <summary>
/// Огнестрельное оружие
/// </summary>
public class RangedWeapon : Weapon
{
    public int weaponAmmo; // Патроны
    public int bulletsConsumedPerShot = 1; // Патронов на выстрел
    public AudioSource audioSource; // Звук выстрела
    public Transform fire; // Вспышка выстрела

    public override void SingleAttack(float strength)
    {
        OnStaminaConsumingMethod();
        if (weaponAmmo < bulletsConsumedPerShot) return;

        weaponAmmo -= bulletsConsumedPerShot;
        audioSource.Stop();
        audioSource.Play();
        fire.gameObject.SetActive(true);
        Invoke("FireOff", 0.1f);

        RaycastHit hit;
        if (Physics.Raycast(fireSpot.position, fireSpot.forward, out hit, range))
        {
            DealDamage(hit.collider, damage);
        }
    }

    void FireOff()
    {
        fire.gameObject.SetActive(false);
    }
}
