using System;
using UnityEngine;

public static class AdManagerExtension
{
    /// <summary>
    /// Shows a rewarded video; onRewarded runs when it was watched, else onFailed when one is given.
    /// </summary>
    public static void ExecuteRewardAds(this MonoBehaviour behaviour, Action onRewarded, Action onFailed)
    {
        if (AdmobInterface.instance.ShowRewardVideo())
        {
            onRewarded();
        }
        else
        {
            onFailed?.Invoke();
        }
    }
}
