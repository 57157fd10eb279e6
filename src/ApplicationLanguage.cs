/*
 * Each label property looks its text up afresh on every read, passing its own name as the key to
 * the scene's LanguageManager.
 */
using System.Runtime.CompilerServices;
using SmartLocalization;

/// <summary>
/// The game's labels, each read from the texts under its own name.
/// </summary>
public static class ApplicationLanguage
{
    public static string Text_label_speed => Get();
    public static string Text_label_getReward => Get();
    public static string Text_label_getReward2 => Get();
    public static string Text_label_back => Get();
    public static string Text_label_level => Get();
    public static string Text_label_challengeWin => Get();
    public static string Text_label_challengeLose => Get();
    public static string Text_label_enterChoice => Get();

    /// <summary>
    /// The compiler fills key with the calling property's name, so Text_label_back looks up
    /// "Text_label_back"; renaming a property changes its key.
    /// </summary>
    static string Get([CallerMemberName] string key = null)
    {
        // Nothing is cached here: each read finds or creates a LanguageManager through Singleton
        // and asks it again.
        return Singleton<LanguageManager>.Instance.GetTextValue(key);
    }
}
