using UnityEngine;
using System.Collections.Generic;

#if UNITY_EDITOR
using UnityEditor;
#endif

/// <summary>
/// Keeps weapon list
/// </summary>
public class WeaponAsset : ScriptableObject
{
    private const string WeaponAssetPath = "Resources";
    private const string WeaponAssetName = "WeaponAsset";
    private const string WeaponAssetExtension = ".asset";
    private static WeaponAsset instance;

    public List<Weapon> weapons = new List<Weapon>();

    public static WeaponAsset Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Resources.Load<WeaponAsset>(WeaponAssetName);

                if (instance == null)
                {
                    instance = CreateInstance<WeaponAsset>();                    
                }
            }

            return instance;
        }
    }

    public Weapon GetWeapon(Weapon.WeaponID weaponID)
    {
        return weapons.Find(x => (x.weaponID == weaponID));
    }
}
