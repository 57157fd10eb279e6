// Stand-in for the SmartLocalization plug-in's LanguageManager: a small working replacement that
// reads the game's texts, one "key=value" line each, from Resources/Localization.txt beside the build.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;

namespace SmartLocalization
{
    public class LanguageManager : MonoBehaviour
    {
        Dictionary<string, string> texts;

        public string GetTextValue(string key)
        {
            texts ??= File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Resources", "Localization.txt"))
                .Select(line => line.Split('=', 2)).ToDictionary(p => p[0], p => p[1]);
            return texts.GetValueOrDefault(key);
        }
    }
}
