using System;

/// <summary>
/// Сообщает всем о завершении квеста
/// </summary>
public static class GTAQuestSystem
{
    public static event Action<bool> OnQuestCompleted;

    public static void QuestCompleted(bool result)
    {
        if (OnQuestCompleted != null)
            OnQuestCompleted(result);
    }
}
