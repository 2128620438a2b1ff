/// <summary>
/// Типы NPC
/// </summary>
public class NpcTypes
{
    public enum NpcType { footPassangers }
}
