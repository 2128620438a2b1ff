using UnityEngine;
/// <summary>
/// Класс Дробовик
/// </summary>
public class ShotGun : RangedWeapon
{
}
