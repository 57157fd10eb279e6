using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset listing the text key of each gun's name, the first for gun level 1.
/// </summary>
public class ItemShopDetail : ScriptableObject
{
    public List<string> names;

    public string GetName(int level)
    {
        return names[level - 1];
    }
}
