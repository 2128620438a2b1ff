/*
 * Each TargetArrowNPC call adds a new JoinArrow to the given NPC and sets its colour.
 */
using UnityEngine;

/// <summary>
/// Стрелка над NPC
/// </summary>
public class JoinArrow : MonoBehaviour
{
    public enum ColorArrow { GREEN }

    public ColorArrow color;

    public static void TargetArrowNPC(GameObject npc, ColorArrow color)
    {
        npc.AddComponent<JoinArrow>().color = color;
    }
}
