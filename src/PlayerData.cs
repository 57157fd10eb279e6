using UnityEngine;

/// <summary>
/// The player's progress, kept in PlayerPrefs so that it outlives a restart.
/// </summary>
public static class PlayerData
{
    public static int Diamonds = PlayerPrefs.GetInt("Diamonds");
    public static int CurrentGunLevel = PlayerPrefs.GetInt("CurrentGunLevel", 1);

    /// <summary>
    /// The level the player has reached, as InGameUI saves it.
    /// </summary>
    public static int LastLevelUnlocked => PlayerPrefs.GetInt("TTLevel", 1);

    public static void SaveDiamonds()
    {
        PlayerPrefs.SetInt("Diamonds", Diamonds);
    }

    public static void SaveCurrentGunLevel()
    {
        PlayerPrefs.SetInt("CurrentGunLevel", CurrentGunLevel);
    }
}
