using UnityEngine;
/// <summary>
/// Класс Нож
/// </summary>
public class Knife : MeeleeWeapon
{
}
