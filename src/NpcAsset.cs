/*
 * Instance loads an NpcAsset named NpcAsset from Resources on first use, or creates an empty one
 * if none loads, and keeps it in a static field. GetRandomNpc picks uniformly among the listed
 * NPCs of a type.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Keeps NPC prefab list
/// </summary>
public class NpcAsset : ScriptableObject
{
    private const string NpcAssetName = "NpcAsset";
    private static NpcAsset instance;

    public List<AIChar> npcs = new List<AIChar>();

    public static NpcAsset Instance
    {
        get
        {
            if (instance == null)
            {
                instance = Resources.Load<NpcAsset>(NpcAssetName);

                if (instance == null)
                {
                    instance = CreateInstance<NpcAsset>();
                }
            }

            return instance;
        }
    }

    public Transform GetRandomNpc(NpcTypes.NpcType npcType)
    {
        var ofType = npcs.FindAll(x => (x.npcType == npcType));
        // Range's max is exclusive, so the index runs from 0 to Count - 1.
        return ofType[Random.Range(0, ofType.Count)].transform;
    }
}
