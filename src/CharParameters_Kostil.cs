/*
 * Holds the player's money, inventory counts and stamina in one component; Awake publishes the
 * most recently awoken instance in a static field, which weapons use to take stamina.
 */
using UnityEngine;

/// <summary>
/// Параметры игрока: деньги, инвентарь, выносливость
/// </summary>
public class CharParameters_Kostil : MonoBehaviour
{
    public static CharParameters_Kostil inst;

    public int Money;
    public int InventarKnife, InventarDEgal, InventarShotgun, InventarAk47, InventarRPG; // 1 - есть
    public int InventarArmor;
    public int InventarPatronsPistol, InventarPatronsShotgun, InventarPatronsVintovka, InventarPatronsRockets;
    public int InventarAids, InventarEnergetics;
    public float Stamina = 100; // Выносливость

    void Awake()
    {
        inst = this;
    }
}
