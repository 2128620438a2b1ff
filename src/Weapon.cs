using UnityEngine;
using System.Collections;

/// <summary>
/// Базовый класс оружия
/// </summary>
public abstract class Weapon : MonoBehaviour
{
    public enum WeaponID { Fist, Knife, Pistol, ShotGun, RocketGun, MolotovCocktail }

    public WeaponID weaponID;
    public float damage; // Урон
    public float range; // Дальность
    public Transform fireSpot; // Точка выстрела
    public float attackInterval = 0.5f; // Время между атаками
    public float staminaCost = 1; // Расход выносливости на атаку
    private Coroutine shooting;

    public abstract void SingleAttack(float strength);

    public virtual void StartAttack(float strength)
    {
        shooting = StartCoroutine(Shooting(strength));
    }

    public virtual void StopAttack()
    {
        StopCoroutine(shooting);
    }

    // Атакует с интервалом, пока не вызван StopAttack
    public virtual IEnumerator Shooting(float strength)
    {
        while (true)
        {
            SingleAttack(strength);
            yield return new WaitForSeconds(attackInterval);
        }
    }

    protected void OnStaminaConsumingMethod()
    {
        CharParameters_Kostil.inst.Stamina -= staminaCost;
    }

    // Урон тому, во что попали: персонажу или машине
    protected static void DealDamage(Collider target, float value)
    {
        var charLife = target.GetComponent<CharLife>();
        if (charLife)
            charLife.CurrentHealth -= value;
        var carLife = target.GetComponent<CarLife>();
        if (carLife)
            carLife.CurrentHealth -= value;
    }
}
