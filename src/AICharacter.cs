using UnityEngine;

/// <summary>
/// Собственный ИИ NPC; следование за игроком его отключает
/// </summary>
public class AICharacter : MonoBehaviour
{
}
