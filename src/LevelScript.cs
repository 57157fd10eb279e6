/*
 * Runs a level as a series of steps, with one tower and one rotating ring per index i. Each step
 * raises its tower and ring with LeanTween, picks which of the ring's first two children are
 * shown, sets the count of obstacles TankGameManager must see destroyed and then enables play.
 * LateUpdate watches the current tower: once it is empty and the count has run out, it whitens the
 * ring and either ends the level on the last step or sends the player forward. When ReachedNext is
 * set, i advances and SpawnLevel prepares the next step; on the last step, the Treasure's health
 * is added to the count.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class LevelScript : MonoBehaviour
{
    public bool Finished;
    //Coloring:
    public GameObject[] Towers;
    public PlayerController playerControl;
    public Transform[] Positions;
    public GameObject[] RotatingRings;
    public bool ReachedNext;
    public int i;
    public int StepsInLevel;
    //Material Switching and Coloring
    public MeshRenderer[] ringMaterials;
    public Color FinalColor;
    public Treasure TreasureScript;
    public GameObject ConfetiEffect;
    /// <summary>
    /// Only entry 0 is read: its x decides child 0 of the ring and its y decides child 1, with 1
    /// meaning shown.
    /// </summary>
    public List<Vector2> RingToActivate = new List<Vector2>(4);
     

    void Awake()
    {
        // Every tower starts at local height 0.5 before any step raises it.
        foreach (GameObject g in Towers)
        {
            g.transform.localPosition = new Vector3(0, .5f, 0);
        }

    }
    void Start()
    {
       
        // Each matching branch appends four entries with x = 1 and a random y of 0 or 1, since the
        // int Random.Range excludes its upper bound. The last check holds for every build index,
        // so the list always has at least four entries; build index 4 yields eight.
        RingToActivate.Clear();
        if (SceneManager.GetActiveScene().buildIndex % 5 == 0)
        {
            for (int i = 0; i < 4; i++)
            {
                RingToActivate.Add(new Vector2(1, Random.Range(0, 2)));
            }
        }
        else if (SceneManager.GetActiveScene().buildIndex % 3 == 0)
        {
            for (int i = 0; i < 4; i++)
            {
                RingToActivate.Add(new Vector2(1, Random.Range(0, 2)));
            }
        }
        else if (SceneManager.GetActiveScene().buildIndex % 2 == 0)
        {
            for (int i = 0; i < 4; i++)
            {
                RingToActivate.Add(new Vector2(1, Random.Range(0, 2)));
            }
        }
        if (SceneManager.GetActiveScene().buildIndex % 1 == 0)
        {
            for (int i = 0; i < 4; i++)
            {
                RingToActivate.Add(new Vector2(1, Random.Range(0, 2)));
            }
        }

        // One step per tower; RotatingRings and ringMaterials are indexed with the same i.
        StepsInLevel = Towers.Length;

        if (RingToActivate[0].x == 1)
            RotatingRings[i].transform.GetChild(0).gameObject.SetActive(true);
        else
            RotatingRings[i].transform.GetChild(0).gameObject.SetActive(false);

        if (RingToActivate[0].y == 1)
            RotatingRings[i].transform.GetChild(1).gameObject.SetActive(true);
        else
            RotatingRings[i].transform.GetChild(1).gameObject.SetActive(false);

        // A tower with 5 children sets the count to 4 and rises 4 units over 2 s. The ring then
        // rises 0.006, and the callback applies FinalColor and enables both play and firing.
        TankGameManager._gameManager.CurrentObstaclestoDestroy = Towers[i].transform.childCount - 1;
        LTSeq seq = LeanTween.sequence(true);
        seq.append(LeanTween.moveY(Towers[i], Towers[i].transform.localPosition.y + (Towers[i].transform.childCount - 1), 2f).setEaseInSine());
        seq.append(LeanTween.moveLocalY(RotatingRings[i], RotatingRings[i].transform.localPosition.y + 0.006f, 1f).setEaseOutQuad());
        seq.append(() =>
        {
            if (RingToActivate[0].x == 1)
                ringMaterials[i].materials[0].color = FinalColor;
            else
                RotatingRings[i].transform.GetChild(0).gameObject.SetActive(false);

            if (RingToActivate[0].y == 1)
                ringMaterials[i].materials[2].color = FinalColor;
            else
                RotatingRings[i].transform.GetChild(1).gameObject.SetActive(false);

            TankGameManager._gameManager.GameStarted = true;
            TankGameManager._gameManager.CanFire = true;
        });

    }



    void LateUpdate()
    {


        if (!TankGameManager._gameManager.LevelComplere)
        {
            if (Towers[i].transform.childCount == 0 && (!Finished) && TankGameManager._gameManager.CurrentObstaclestoDestroy <= 0)
            {

                ringMaterials[i].materials[0].color = Color.white;
                ringMaterials[i].materials[2].color = Color.white;
                // The last step ends the level. Any other step sets Finished so this block runs
                // once, and starts the player's move.
                if (i == FindObjectOfType<LevelScript>().StepsInLevel - 1)
                {
                    RotatingRings[i].SetActive(false);
                    if (Towers[i].transform.childCount == 0)
                    {
                        Debug.Log("Level Complete");
                        TankGameManager._gameManager.LevelComplere = true;
                        playerControl.BossLevel.SetActive(false);
                        TankGameManager._gameManager.GameStarted = false;
                    }
                }
                else
                {
                    playerControl.IsMoving = true;
                    Finished = true;

                    RotatingRings[i].SetActive(false);
                    StartCoroutine(FindObjectOfType<MovePlayer>().Move(1f));
                    ringMaterials[i].material.color = Color.white;
                    
                }
            }
            // ReachedNext is cleared here, so setting the flag once advances exactly one step.
            if (ReachedNext)
            {
                ReachedNext = false;
                Finished = false;

                i++;
                SpawnLevel(i);

            }

        }


    }

    /// <summary>
    /// Repeats the Start setup for step index, which is always the just-incremented i, so the mixed
    /// use of index and i refers to the same step. Past the last step, it only stops play. Firing
    /// returns one second after the rise, and on the final step the treasure's health joins the
    /// obstacle count, so the treasure must be worn down too.
    /// </summary>
    void SpawnLevel(int index)
    {

        // Play stops while the next tower rises; the sequence callback restarts it.
        TankGameManager._gameManager.GameStarted = false;
        if (index < StepsInLevel)
        {

            if (RingToActivate[0].x == 1)
                RotatingRings[index].transform.GetChild(0).gameObject.SetActive(true);
            else
                RotatingRings[index].transform.GetChild(0).gameObject.SetActive(false);

            if (RingToActivate[0].y == 1)
                RotatingRings[index].transform.GetChild(1).gameObject.SetActive(true);
            else
                RotatingRings[index].transform.GetChild(1).gameObject.SetActive(false);

            TankGameManager._gameManager.CurrentObstaclestoDestroy = Towers[index].transform.childCount - 1;
            LTSeq seq = LeanTween.sequence(true);

            seq.append(LeanTween.moveY(Towers[index], Towers[index].transform.localPosition.y + (Towers[index].transform.childCount - 1), 2f).setEaseOutQuad());
            seq.append(LeanTween.moveLocalY(RotatingRings[index], RotatingRings[index].transform.localPosition.y + 0.006f, 1f).setEaseInSine());
            seq.append(() =>
            {
                Invoke("Change", 1f);
                if (RingToActivate[0].x == 1)
                    ringMaterials[i].materials[0].color = FinalColor;

                if (RingToActivate[0].y == 1)
                    ringMaterials[i].materials[2].color = FinalColor;

                TankGameManager._gameManager.GameStarted = true;
            });

            if (i == FindObjectOfType<LevelScript>().StepsInLevel - 1)
            {
                TankGameManager._gameManager.CurrentObstaclestoDestroy += TreasureScript.TreasureHealth;
            }
        }

    }

    /// <summary>
    /// Called by name through Invoke, so renaming it breaks that call.
    /// </summary>
    void Change()
    {
        TankGameManager._gameManager.CanFire = true;
    }
}
