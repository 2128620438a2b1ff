/*
 * Melee weapon whose attack overrides do nothing; Shooting yields break, so a started coroutine
 * ends at once.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Класс Руки
/// </summary>
public class Fist : MeeleeWeapon
{
    public override void SingleAttack(float strength){
    }
    public override void StartAttack(float strength){
    }
    public override void StopAttack(){
    }
    public override IEnumerator Shooting(float strength){
        yield break;
    }
}
