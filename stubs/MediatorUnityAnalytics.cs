// Stand-in for the analytics service: logs each event instead of sending it.
using UnityEngine;

public static class MediatorUnityAnalytics
{
    public static void BuyItem(string item)
    {
        Debug.Log("Analytics: BuyItem " + item);
    }
}
