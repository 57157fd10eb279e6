using UnityEngine;

public class BonusManager : MonoBehaviour
{
    public int bonusDiamonds = 10;

    /// <summary>
    /// The bonus for a watched ad.
    /// </summary>
    public void OnWatchAdsCompleted()
    {
        PlayerData.Diamonds += bonusDiamonds;
        PlayerData.SaveDiamonds();
    }
}
