using UnityEngine;

/// <summary>
/// Квест: сообщает о завершении и убирает свой объект
/// </summary>
public class BaseQuest : MonoBehaviour
{
    public void Completed(bool result)
    {
        GTAQuestSystem.QuestCompleted(result);
        Destroy(gameObject);
    }
}
