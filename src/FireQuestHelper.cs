/*
 * Spawns one foot-passenger NPC at each CapsuleCollider found under the parent, keeps them hidden,
 * and reveals them with map markers when SetActiveIndicators is called, which FireStartPoint does
 * when the player reaches it. Every frame, Update shows the end-point marker while any tracked NPC
 * is in the FOLLOW stage. When a following NPC enters this object's trigger, it is destroyed and
 * dropped from the list. Once the list is empty, the parent BaseQuest is completed successfully
 * and this helper destroys itself.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityStandardAssets.Characters.ThirdPerson;

public class FireQuestHelper : MonoBehaviour
{
    public IndicateObjOnMap markBasePoint;
    public IndicateObjOnMap markEndPoint;

    /// <summary>
    /// NPCs still to be delivered; entries can point at objects destroyed elsewhere, which is why
    /// Update tests each one.
    /// </summary>
    private List<AIChar> npcs = new List<AIChar>();

    private void Update()
    {
        // The end marker turns on at the first follower found and the loop stops; it is turned off
        // only when no tracked NPC is following.
        bool isfollow = false;
        foreach (var npc in npcs)
        {
            // Unity's overloaded bool test is false for destroyed objects, so those entries are
            // skipped.
            if(!npc)
                continue;
            var followNpc = npc.GetComponent<FollowToPlayerNPC>();
            if (followNpc.stageNPC == FollowToPlayerNPC.STAGE.FOLLOW)
            {
                if (!markEndPoint.enabled)                
                    markEndPoint.enabled = true;
                isfollow = true;
                break;
            }
        }
        if (!isfollow)
            if (markEndPoint.enabled)
                markEndPoint.enabled = false;
    }

    private AIChar SpawnNPC(CapsuleCollider capsuleCollider)
    {
        Transform prefabNpc = NpcAsset.Instance.GetRandomNpc(NpcTypes.NpcType.footPassangers);
        var copyNpc = Instantiate(prefabNpc, capsuleCollider.transform.position, capsuleCollider.transform.rotation);
        var go = copyNpc.gameObject;
        go.AddComponent<FollowToPlayerNPC>();
        // The failure watcher reports to the BaseQuest found above this helper, so an NPC's death
        // fails that same quest.
        IsDieThenQuestFail questFail = go.AddComponent<IsDieThenQuestFail>();
        questFail.baseQuest = GetComponentInParent<BaseQuest>();
        go.AddComponent<IsQuestCompleteThenDestroyGO>();
        var aiChar = go.GetComponent<AIChar>();
        // FollowToPlayerNPC.Start disables this again later, so the NPC stays inert until the
        // player comes within range.
        go.GetComponent<GTAThirdPersonCharacter>().enabled = true;
        JoinArrow.TargetArrowNPC(go, JoinArrow.ColorArrow.GREEN);
        RaycastHit hit;
        // The NPC is dropped onto ground found up to 10 units below the marker; if nothing is hit,
        // it keeps the marker's position.
        if (Physics.Raycast(capsuleCollider.transform.position, Vector3.down, out hit, 10))
        {
            copyNpc.position = hit.point;
        }
        return aiChar;
    }

    void Start()
    {
        var points = transform.parent.GetComponentsInChildren<CapsuleCollider>();
        foreach (var point in points)
        {
            var aiChar = SpawnNPC(point);
            npcs.Add(aiChar);
            // NPCs stay inactive until SetActiveIndicators activates them.
            aiChar.gameObject.SetActive(false);
        }
        // Markers are removed only after every NPC has been spawned; Destroy is deferred, so their
        // positions were already read.
        for (int i = 0, iMax = points.Length; i < iMax; i++)
        {
            Destroy(points[i].gameObject);
        }
    }

    void OnTriggerEnter(Collider col)
    {
        // The root is used because the touching collider may sit on a child of the NPC.
        var npc = col.transform.root.GetComponent<AIChar>();
        if (npc && npcs.Contains(npc))
        {
            if (npc.GetComponent<FollowToPlayerNPC>().stageNPC == FollowToPlayerNPC.STAGE.FOLLOW)
            {
                // Disabling first runs its OnDisable, which hides the marker and unsubscribes from
                // quest completion before the NPC is destroyed.
                IsDieThenQuestFail questFail = npc.GetComponent<IsDieThenQuestFail>();
                questFail.enabled = false;
                Destroy(questFail);
                Destroy(npc.gameObject);
                RemoveNPC(npc);
            }
        }
    }

    void AddNPC(AIChar npc)
    {
        npcs.Add(npc);
    }

    void RemoveNPC(AIChar npc)
    {
        npcs.Remove(npc);
        npc.GetComponent<FollowToPlayerNPC>().enabled = false;
        // If the parent has no BaseQuest, the empty list completes nothing and the helper stays
        // alive.
        if (npcs.Count == 0)
        {
            var baseQuest = GetComponentInParent<BaseQuest>();
            if (baseQuest)
            {
                baseQuest.Completed(true);
                Destroy(gameObject);
            }
        }
    }

    public void SetActiveIndicators()
    {
        // Only NPCs without an IndicateObjOnMap get a marker and are activated; an NPC that
        // already has one is left as it is.
        markBasePoint.enabled = false;
        foreach (var npc in npcs)
        {
            var markNpc = npc.gameObject.GetComponent<IndicateObjOnMap>();
            if (!markNpc)
            {
                npc.gameObject.AddComponent<IndicateObjOnMap>();
                npc.gameObject.SetActive(true);
            }
        }
    }
}
