using UnityEngine;
/// <summary>
/// Класс Пистолет
/// </summary>
public class Pistol : RangedWeapon {
}
