using UnityEngine;

/// <summary>
/// Корень NPC
/// </summary>
public class AIChar : MonoBehaviour
{
    public NpcTypes.NpcType npcType;
}
