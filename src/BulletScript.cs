/*
 * Handles a fired projectile. It removes itself after three seconds, or sooner when its trigger
 * touches an obstacle, diamond or treasure. Each hit plays a sound if one exists and updates the
 * game manager's counters and saved PlayerPrefs totals. Touching a collider named with "Stop"
 * before the game is won fails the level.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BulletScript : MonoBehaviour {

    // Use this for initialization
    IEnumerator Start() {
        // A bullet that hits nothing is removed after three seconds.
        yield return new WaitForSeconds(3);
        Destroy(gameObject);
    }

    void OnTriggerEnter(Collider incoming)
    {  
        if (incoming.name.Contains("Obstacle"))
        {
            if (TankSoundManager._tankSoundManager)
            {
                TankSoundManager._tankSoundManager.play("Hit");
            }
            LeanTween.moveLocalY(incoming.transform.parent.gameObject, incoming.transform.parent.transform.position.y - 1, 0.04f).setEaseInSine() ;
            incoming.transform.parent.transform.position -= new Vector3(0, 1, 0);
            // The parent has just dropped one unit, so raising the hit obstacle by the same unit
            // keeps it where it was while its parent sinks.
            incoming.transform.position += new Vector3(0, 1, 0);
            incoming.gameObject.AddComponent<ObstacleDestroy>();
            TankGameManager._gameManager.ObstaclesDestroyed++;
            TankGameManager._gameManager.CurrentObstaclestoDestroy--;
            PlayerPrefs.SetInt("Shots", PlayerPrefs.GetInt("Shots") + 1);
            // After detaching, the obstacle no longer follows its former parent.
            incoming.transform.parent = null;
            Destroy(gameObject);
        }
        // The name checks are separate ifs, so a name holding several keywords runs every matching
        // branch.
        if (incoming.name.Contains("Diamond"))
        {
            if (TankSoundManager._tankSoundManager)
            {
                TankSoundManager._tankSoundManager.play("Win");
            }

            TankGameManager._gameManager._InGameUI.AddDiamond(1,false);
            // The gem counts both in the in-game display and in the saved "Gem" total.
            PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + 1);
            Destroy(incoming.gameObject);
            Destroy(gameObject);
        }
        if (incoming.name.Contains("Treasure"))
        {
            // Winning is flagged first so that OnCollisionEnter skips the failure path.
            TankGameManager._gameManager.currentGameWin = true;
            if (TankSoundManager._tankSoundManager)
            {
                TankSoundManager._tankSoundManager.play("Hit");
            }
            Instantiate(TankGameManager._gameManager.RedYelloBox, incoming.transform.position, incoming.transform.rotation);
            // Each hit takes one point of health and also lowers the remaining-obstacle count.
            incoming.GetComponent<Treasure>().TreasureHealth--;
            TankGameManager._gameManager.CurrentObstaclestoDestroy--;
            Destroy(gameObject);
        }
    }

    void OnCollisionEnter(Collision incoming)
    {
        if (incoming.collider.name.Contains("Stop")  && !TankGameManager._gameManager.currentGameWin)
        {
            TankGameManager._gameManager.GameStarted = false;

          
                    FindObjectOfType<InGameUI>().OnLevelFail();


            if (TankSoundManager._tankSoundManager)
            {
                TankSoundManager._tankSoundManager.play("Fail");
            }
        }
    }
}
