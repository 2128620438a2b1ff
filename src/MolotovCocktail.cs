using UnityEngine;
/// <summary>
/// Класс Коктейль Молотова
/// </summary>
public class MolotovCocktail : ThrowingWeapon {
}
