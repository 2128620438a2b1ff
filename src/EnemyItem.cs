/*
 * Serializable entry holding an NPC type, count, random flag and key name.
 */
using UnityEngine;
using System;

[Serializable]
public class EnemyItem //класс элемента конфигуратора
{
    public NpcTypes.NpcType npcType;
    public int count;
    public bool isRandom;
    public string keyName;
}
