/*
 * Makes an NPC walk toward the Player-tagged object. A coroutine sets the stage. It holds NONE,
 * with movement and AI off, until the player comes within maxFollowRadius, then enables the
 * character and switches between FOLLOW and LOST, raising an event on each change. Update reads
 * the stage every frame and drives GTAThirdPersonCharacter.Move toward the player, or stands
 * still. A missing player reference is looked up again by tag in each loop. startFollowRadius is
 * used only for the gizmo.
 */
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.Events;
using UnityStandardAssets.Characters.ThirdPerson;

public class FollowToPlayerNPC : MonoBehaviour
{
    /// <summary>
    /// Serializable subclass so a UnityEvent that takes a GameObject can be set up in the
    /// inspector.
    /// </summary>
    [Serializable]
    public class EventTargetPlayer : UnityEvent<GameObject>
    {

    }
    
    /// <summary>
    /// Both events pass this NPC's game object. They are invoked only when they have persistent
    /// listeners, so listeners added purely from code never run.
    /// </summary>
    public EventTargetPlayer OnTargetToMainPlayer;
    public EventTargetPlayer OnLostTargetToMainPlayer;

    private AICharacter ai;
    private Transform player;
    private Transform m_transform;
    private GTAThirdPersonCharacter tpc;
    public STAGE stageNPC;

    private Coroutine followCoruntine;
    public enum STAGE { NONE, FOLLOW, LOST };
    public float startFollowRadius = 4;
    public float maxFollowRadius = 10;

    private void Awake()
    {
        ai = GetComponent<AICharacter>();
        m_transform = transform;
        tpc = GetComponent<GTAThirdPersonCharacter>();
    }

    private void Start()
    {
        // The NPC starts inert; the coroutine re-enables the character only once the player is
        // near.
        tpc.SetIsStandable(false);
        tpc.enabled = false;
        ai.enabled = false;
        GameObject playerGo = GameObject.FindGameObjectWithTag("Player");
        if (playerGo)
        {
            player = playerGo.transform;
        }
        followCoruntine = StartCoroutine("FollowCorutine");
    }

    void OnDestroy()
    {
        if (followCoruntine != null)
        {
            StopCoroutine(followCoruntine);
        }
        if (tpc)
        {
            // Sends a final zero move so the character does not keep its last motion.
            tpc.Move(Vector3.zero, false, false);
        }
    }

    void Update()
    {
        if (!player)
        {
            GameObject playerGo = GameObject.FindGameObjectWithTag("Player");
            if (playerGo)
            {
                player = playerGo.transform;
            }
        }
            
        if (!player || !player.gameObject.activeSelf)
        {
            tpc.Move(Vector3.zero, false, false);
            return;
        }

        if (stageNPC==STAGE.FOLLOW)
        {
            Vector3 targetPos = player.position;
            // The NPC stops within 1.5 units of the player; at a distance of 1.2 it stands still.
            if (Vector3.Distance(transform.position, targetPos) <= 1.5f)
            {
                tpc.Move(Vector3.zero, false, false);
            }
            else
            {
                Vector3 dirVector = (targetPos - transform.position);
                // Only horizontal direction matters. With the player 2 units higher and 0.5 away
                // horizontally, the distance is about 2.06, so it moves, but at half speed because
                // the flat magnitude is below 1.
                dirVector.y = 0;
                if(dirVector.magnitude<1)
                    tpc.Move(dirVector.normalized * 1 / 2, false, false);
                else
                    tpc.Move(dirVector.normalized * 1, false, false);
            }
        }
        else
        {
            tpc.Move(Vector3.zero, false, false);
        }
    }

    IEnumerator FollowCorutine()
    {
        while (true)
        {
            // Phase one: the stage is held at NONE until the player first comes in range.
            if (stageNPC != STAGE.NONE)
                stageNPC = STAGE.NONE;
            if (!player)
            {
                GameObject playerGo = GameObject.FindGameObjectWithTag("Player");
                if (playerGo)
                {
                    player = playerGo.transform;
                }
            }
            if (player)
            {
                // An inactive player only adds one extra second of waiting; the distance check
                // still runs afterwards.
                if (!player.gameObject.activeSelf)
                {
                    yield return new WaitForSeconds(1);
                }
                // The check on tpc.enabled limits this to the first activation; the break moves on
                // to phase two.
                if (Vector3.Distance(transform.position, player.position) <= maxFollowRadius && !tpc.enabled)
                {
                    Vector3 playerFront = new Ray(player.position, m_transform.position - player.position).GetPoint(1.5f);
                    tpc.SetIsStandable(true);
                    tpc.enabled = true;
                    if (OnTargetToMainPlayer != null)
                        if (OnTargetToMainPlayer.GetPersistentEventCount() > 0)
                            OnTargetToMainPlayer.Invoke(gameObject);
                    break;
                }
            }
            yield return new WaitForSeconds(1);
        }

        // Phase two never ends; it alternates between following and lost.
        while (true)
        {
            if (!player)
            {
                GameObject playerGo = GameObject.FindGameObjectWithTag("Player");
                if (playerGo)
                {
                    player = playerGo.transform;
                }
            }
            bool accessPlayer = false;
            if (player!=null && player.gameObject.activeSelf)
            {
                accessPlayer = true;
            }
            if (accessPlayer && Vector3.Distance(transform.position, player.position) <= maxFollowRadius)
            {
                if (stageNPC != STAGE.FOLLOW)
                    stageNPC = STAGE.FOLLOW;
                // While in range, this wait plus the one at the loop's end re-checks every 1.5
                // seconds.
                yield return new WaitForSeconds(0.5f);
            }
            else
            {
                // The lost event fires once. The inner loop then holds LOST, raises the target
                // event when the player is back in range, and breaks; FOLLOW is set again on the
                // next outer pass, about one second later.
                if (OnLostTargetToMainPlayer != null)
                    if (OnLostTargetToMainPlayer.GetPersistentEventCount() > 0)
                        OnLostTargetToMainPlayer.Invoke(gameObject);

                while (true)
                {
                    if (stageNPC != STAGE.LOST)
                        stageNPC = STAGE.LOST;
                    if (!player)
                    {
                        GameObject playerGo = GameObject.FindGameObjectWithTag("Player");
                        if (playerGo)
                        {
                            player = playerGo.transform;
                        }
                    }
                    if (!player || !player.gameObject.activeSelf)
                    {
                        yield return new WaitForSeconds(1);
                        continue;
                    }
                    if (Vector3.Distance(transform.position, player.position) <= maxFollowRadius)
                    {

                        if (OnTargetToMainPlayer != null)
                            if (OnTargetToMainPlayer.GetPersistentEventCount() > 0)
                                OnTargetToMainPlayer.Invoke(gameObject);
                        break;
                    }
                    yield return new WaitForSeconds(1);
                }
            }
            yield return new WaitForSeconds(1);
        }
    }

    /// <summary>
    /// Green shows startFollowRadius and red shows maxFollowRadius in the editor.
    /// </summary>
    void OnDrawGizmos()
    {
        Gizmos.color = Color.green;
        Gizmos.DrawWireSphere(transform.position, startFollowRadius);
        Gizmos.color = Color.red;
        Gizmos.DrawWireSphere(transform.position, maxFollowRadius);
    }
}
