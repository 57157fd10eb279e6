using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Asset listing the guns' data, looked up by gun level from 1.
/// </summary>
public class ItemNodeGroupData : ScriptableObject
{
    public List<ItemData> items;

    public int GetSize()
    {
        return items.Count;
    }

    public ItemData GetDataItemWithLevel(int level)
    {
        return items.Find(item => item.level == level);
    }
}
