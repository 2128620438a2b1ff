/*
 * Context-menu tooling: one command marks each pair of children closer than minimalDistanse on the
 * ground plane with a scaled sphere under this object that references both, and the other deletes
 * all of this object's children to clear those markers.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Marker component linking a spawned sphere to the two close transforms it flags.
/// </summary>
public class Refference : MonoBehaviour
{
    public Transform left, right;
}

public class SideWalkDublicateRemove : MonoBehaviour
{
    public List<string> exeptionsName;
    public List<Transform> parents;
    public float minimalDistanse = 30;
    public float capsuleScale = 30;

    [ContextMenu("Delete All childs")]
    void RemoveChilds()
    {
        int childCount = transform.childCount;
        // Goes backwards so that removing a child does not shift the indices still to visit.
        for (int i = childCount - 1; i >= 0; i--)
        {
            DestroyImmediate(transform.GetChild(i).gameObject);
        }

    }

    [ContextMenu("Show Abstacles")]
    void ShowDuplicates()
    {
        List<Transform> childTransforms = new List<Transform>();
        foreach (var parrent in parents)
        {
            for (int i = 0; i < parrent.childCount; i++)
            {
                childTransforms.Add(parrent.GetChild(i));

            }
        }

        // Ends up holding each entry of parents once, provided it has at least one child not named
        // in exeptionsName.
        List<Transform> objectParents = new List<Transform>();

        foreach (var childTransform in childTransforms)
        {
            if (childTransform.parent && !objectParents.Contains(childTransform.parent))
            if (!exeptionsName.Contains(childTransform.name))
                objectParents.Add(childTransform.parent);
        }

        foreach (var objectParent in objectParents)
        {
            int childCount = objectParent.childCount;
            for (int i = 0; i < childCount; i++)
            {
                var pos = objectParent.GetChild(i).position;
                // Starting j at i + 1 checks each unordered pair once.
                for (int j = i + 1; j < childCount; j++)
                {
                    var posNex = objectParent.GetChild(j).position; 
                    Vector2 posNexV2 = new Vector2(posNex.x, posNex.z);
                    Vector2 posV2 = new Vector2(pos.x,pos.z);

                    // Distance ignores height by comparing only x and z; for example, children at
                    // (0,5,0) and (20,0,10) are about 22.4 apart and are flagged at the default
                    // limit of 30.
                    if (Vector3.Distance(posNexV2, posV2) <= minimalDistanse)
                        if (!exeptionsName.Contains(objectParent.GetChild(i).gameObject.name) && !exeptionsName.Contains(objectParent.GetChild(j).gameObject.name))
                        {
                            Transform center = GameObject.CreatePrimitive(PrimitiveType.Sphere).transform;
                            center.position = objectParent.GetChild(j).position;
                            center.localScale *= capsuleScale;

                            Refference refference = center.gameObject.AddComponent<Refference>();
                            refference.left = objectParent.GetChild(i);
                            refference.right = objectParent.GetChild(j);

                            print(refference.left.name);
                            center.SetParent(transform);
                        }
                }
            }
        }
    }
}
