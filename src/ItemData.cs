/*
 * Asset holding one item's name, level, price and experience values.
 */
using UnityEngine;

public class ItemData : ScriptableObject
{
    public string name;
    public int level;
    public float price;
    public int exp;
}
