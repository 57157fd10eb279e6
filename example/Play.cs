using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Object = UnityEngine.Object;

/// <summary>
/// Steps frames as the engine does, and stands in for physics: each bullet fired meets the lowest
/// obstacle left on the current tower, then the chest.
/// </summary>
public static class Play
{
    public const float Frame = 0.02f;

    public static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        UnityHost.Step(Frame);
    }

    public static void Seconds(float seconds)
    {
        for (float t = Frame / 2; t < seconds; t += Frame) UnityHost.Step(Frame);
    }

    /// <summary>Steps frames until done, for at most 30 seconds; false if it never came.</summary>
    public static bool Until(Func<bool> done)
    {
        for (int n = 0; n < 1500 && !done(); n++) UnityHost.Step(Frame);
        return done();
    }

    public static void Click(string button) =>
        UnityHost.Click(Object.FindObjectsOfType<UnityEngine.UI.Button>().First(b => b.name == button));

    /// <summary>The lowest obstacle left on the current tower, else its chest while it holds out.</summary>
    public static Collider Target()
    {
        var level = Object.FindObjectOfType<LevelScript>();
        Transform tower = level.Towers[level.i].transform;
        Transform lowest = Enumerable.Range(0, tower.childCount).Select(tower.GetChild)
            .Where(t => t.name.Contains("Obstacle")).OrderBy(t => t.position.y).FirstOrDefault();
        Treasure chest = level.TreasureScript;
        if (!lowest && chest.transform.parent == tower && chest.TreasureHealth > 0) lowest = chest.transform;
        return lowest ? lowest.GetComponent<Collider>() : null;
    }

    /// <summary>Holds fire until the current tower has nothing left to hit.</summary>
    public static void ClearTower()
    {
        var hit = new HashSet<BulletScript>();
        UnityHost.mouse[0] = true;
        Until(() =>
        {
            foreach (BulletScript bullet in Object.FindObjectsOfType<BulletScript>())
                if (Target() is Collider target && hit.Add(bullet)) bullet.gameObject.SendMessage("OnTriggerEnter", target);
            return !Target();
        });
        UnityHost.mouse[0] = false;
    }
}
