using UnityEngine;

/// <summary>
/// Destroys its object when any quest completes.
/// </summary>
public class IsQuestCompleteThenDestroyGO : MonoBehaviour
{
    void OnEnable()
    {
        GTAQuestSystem.OnQuestCompleted += QuestComplete;
    }

    void OnDisable()
    {
        GTAQuestSystem.OnQuestCompleted -= QuestComplete;
    }

    void QuestComplete(bool result)
    {
        Destroy(gameObject);
    }
}
