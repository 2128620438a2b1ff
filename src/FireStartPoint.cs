/*
 * Polls once a second for the Player-tagged object. When that player's root enters this trigger
 * while the component is enabled, it tells the FireQuestHelper to reveal the NPCs and then
 * deactivates itself, so it fires only once.
 */
using UnityEngine;

public class FireStartPoint : MonoBehaviour
{
    public FireQuestHelper fireQuestHelper;
    private Transform player;
    private Coroutine corutineFindPlayer;

    void Start()
    {
        corutineFindPlayer = StartCoroutine("FindPlayer");
    }


    void OnDisable()
    {
        // Deactivation in OnTriggerEnter lands here and stops the polling loop.
        StopCoroutine(corutineFindPlayer);
    }

    System.Collections.IEnumerator FindPlayer()
    {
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
            yield return new WaitForSeconds(1);
        }
    }

    void OnTriggerEnter(Collider col)
    {        
        if (player == col.transform.root && enabled)
        {
            fireQuestHelper.SetActiveIndicators();
            gameObject.SetActive(false);
        }
    }
}
