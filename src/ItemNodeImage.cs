using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset listing the guns' sprites, the first for gun level 1.
/// </summary>
public class ItemNodeImage : ScriptableObject
{
    public List<Sprite> sprites;

    public Sprite GetSpriteWithLevel(int level)
    {
        return sprites[level - 1];
    }
}
