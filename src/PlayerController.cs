/*
 * Spawns the tank for the current gun level, fires bullets and drives the HUD. Holding the button
 * while idle and allowed to fire drains a fire-time budget and spawns bullets no faster than
 * fireRate; otherwise the budget refills toward maxTime.
 */
using UnityEngine;
using UnityEngine.UI;

public class PlayerController : MonoBehaviour
{
    public Transform ShootPosition;
    public float ShootDelay;
    public GameObject BulletPrefab;
    public GameObject ObstacleToDestroy;
    public Text CurrentObstacleToDestroytext;
    public Image TimeImage;


    public float fireRate;
    private float nextFire;
    public float force;

    public float maxTime;
    public float timefirfire;
    public Transform Player;

    public MovePlayer movePlayer;
    public bool IsMoving;

    public GameObject BossLevel;
    private void Start()
    {
       // Gun level 1 selects the first prefab, so CurrentGunLevel must lie between 1 and the array
       // length.
       GameObject tank = Instantiate(TankGameManager._gameManager.tankGrounp.tankPrefsbs[PlayerData.CurrentGunLevel-1], transform,false);
        tank.transform.localPosition = new Vector3(0,1.5f,0);
        tank.transform.localScale = new Vector3(.5f,.5f,.5f);
        transform.Find("Cube").gameObject.SetActive(false);
        transform.Find("Main Camera").rotation = Quaternion.Euler(25, 0, 0);
        // Overwrites any inspector value; bullet speed in Update is computed from it.
        force = 25;
        print(PlayerData.CurrentGunLevel);
    }
    void Update()
    {
        if (!TankGameManager._gameManager.LevelComplere)
        {
            if (Input.GetMouseButton(0) && !IsMoving&&TankGameManager._gameManager.GameStarted&&TankGameManager._gameManager.CanFire)
            {
             
                if (timefirfire <= 0)
                {
                    // With the budget empty, the rest of the frame is skipped, including the
                    // counter and fill updates below.
                    return;
                }
                timefirfire -= Time.deltaTime;

                if (Input.GetButton("Fire1") && Time.time > nextFire)
                {


                    nextFire = Time.time + fireRate;
                    GameObject bullet = Instantiate(BulletPrefab, ShootPosition.position, ShootPosition.rotation);
                    // Speed grows by 4 per gun level: at level 2 the bullet leaves at 25 + 8 = 33
                    // units per second.
                    bullet.GetComponent<Rigidbody>().velocity = (force+PlayerData.CurrentGunLevel * 4) * ShootPosition.forward;
               
                }
            }
            else if (timefirfire < maxTime)
            {
                timefirfire += Time.deltaTime;
            }
            if (IsMoving)
            {
                CurrentObstacleToDestroytext.transform.parent.gameObject.SetActive(false);
            }
            else
            {
                // When i equals StepsInLevel minus one the level is on its last step, and the boss
                // banner is shown.
                if (FindObjectOfType<LevelScript>().i== FindObjectOfType<LevelScript>().StepsInLevel-1)
                {
                    BossLevel.SetActive(true);

                }
                else
                {
                    BossLevel.SetActive(false);

                }
                CurrentObstacleToDestroytext.transform.parent.gameObject.SetActive(true);
            }
            CurrentObstacleToDestroytext.text = TankGameManager._gameManager.CurrentObstaclestoDestroy.ToString();
            // The image fills as fire time is spent: maxTime 2 with 0.5 left gives 0.75.
            TimeImage.fillAmount =1- (timefirfire / maxTime);
        }
    }
   
}
