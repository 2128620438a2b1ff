/*
 * Ranged weapon that, on each shot with enough ammo, spends ammo, replays the sound, flashes the
 * muzzle effect briefly and spawns the explosion prefab where a ray from fireSpot first hits
 * within range.
 */
using UnityEngine;
/// <summary>
/// Класс Ракетница
/// </summary>
public class RocketGun : RangedWeapon
{
    public Transform explosion; // Префаб взрыва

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
        Vector3 start = fireSpot.position;
        Debug.DrawRay(start, fireSpot.forward * 100);        
        if (Physics.Raycast(start, fireSpot.forward, out hit, range))
        {
            Instantiate(explosion, hit.point, new Quaternion());
        }
    }
}
