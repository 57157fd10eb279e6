/*
 * Plays a scripted run from the main menu through every tower of Level1 to its end screen,
 * printing after each stage what the screen shows. Scenes.Register has to run before the first
 * Load, because the scene builders and Play all rely on the prefabs and scenes it registers. Each
 * tower is fired on only once the level reports that step with firing allowed, and Show reads
 * whatever objects are active at that moment.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Plays Level1 from the main menu to its end screen, printing what the screen shows at each step.
/// </summary>
public static class Program
{
    public static void Main()
    {
        Scenes.Register();
        Play.Load("Menu");
        Show("Main menu");
        Play.Click("Play");
        UnityHost.Step(Play.Frame);
        Show("Level picker");
        Play.Click("Level1");
        UnityHost.Step(Play.Frame);
        Show("Level1 starts");
        TankGameManager game = TankGameManager._gameManager;
        var level = Object.FindObjectOfType<LevelScript>();
        for (int step = 0; step < level.StepsInLevel; step++)
        {
            // Checking `level.i == step` keeps the loop from firing before the level has moved on
            // to this tower; if the condition never comes, Until gives up after 1500 frames
            // without throwing.
            Play.Until(() => level.i == step && game.GameStarted && game.CanFire);
            Show("Tower " + (step + 1) + " is up, firing");
            Play.ClearTower();
            Play.Seconds(0.1f);
            Show("Tower " + (step + 1) + " cleared");
        }
        Play.Until(() => game._InGameUI.GameComplete.activeSelf);
        Show("End screen");
        Play.Click("Next");
        Play.Until(() => SceneManager.GetActiveScene().name == "Scene-Dev");
        Show("Next");
    }

    static void Show(string step)
    {
        Console.WriteLine("== " + step + " (" + SceneManager.GetActiveScene().name + ")");
        foreach (Text text in Object.FindObjectsOfType<Text>().Where(t => !string.IsNullOrEmpty(t.text)))
            Console.WriteLine("   " + text.transform.parent?.name + "/" + text.name + ": " + text.text);
        foreach (Button button in Object.FindObjectsOfType<Button>())
            Console.WriteLine("   [" + button.name + "]");
        if (TankGameManager._gameManager)
            Console.WriteLine("   Shots saved: " + PlayerPrefs.GetInt("Shots") + ", diamonds: " + PlayerData.Diamonds);
    }
}
