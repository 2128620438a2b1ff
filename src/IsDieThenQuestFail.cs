/*
 * Fails the assigned quest when this object's CharLife or CarLife health reaches zero or below,
 * hides its map marker, and disables itself. While enabled, it listens for
 * GTAQuestSystem.OnQuestCompleted and removes itself when a quest completes.
 */
using UnityEngine;

public class IsDieThenQuestFail : MonoBehaviour
{
    public BaseQuest baseQuest;
    private CharLife charLife;
    private CarLife carLife;
    private IndicateObjOnMap indicateObjOnMap;

    void Awake()
    {
        charLife = GetComponent<CharLife>();
        carLife = GetComponent<CarLife>();
        indicateObjOnMap = GetComponent<IndicateObjOnMap>();
    }

    void Update()
    {
        if (charLife && charLife.CurrentHealth <= 0)
        {
            baseQuest.Completed(false);
            if (indicateObjOnMap)
                indicateObjOnMap.enabled = false;
            // Disabling runs OnDisable, which unsubscribes from quest completion.
            enabled = false;
        }
        if (carLife && carLife.CurrentHealth <= 0)
        {
            baseQuest.Completed(false);
            if (indicateObjOnMap)
                indicateObjOnMap.enabled = false;
            enabled = false;
        }
    }

    void OnEnable()
    {
        GTAQuestSystem.OnQuestCompleted += QuestComplete;
    }

    void OnDisable()
    {
        if (indicateObjOnMap)
        {
            indicateObjOnMap.enabled = false;
        }
        GTAQuestSystem.OnQuestCompleted -= QuestComplete;
    }

    /// <summary>
    /// The result is ignored; the component removes itself whether the quest succeeded or failed.
    /// </summary>
    void QuestComplete(bool result)
    {
        Destroy(this);
    }
}
