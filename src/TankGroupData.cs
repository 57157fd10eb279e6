/*
 * Asset holding a list of tank prefab GameObjects.
 */
using System.Collections.Generic;
using UnityEngine;

public class TankGroupData : ScriptableObject
{
    public List<GameObject> tankPrefsbs;
}
