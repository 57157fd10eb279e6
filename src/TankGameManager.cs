/*
 * Holds the shared game state that other scripts read through the static _gameManager. Awake
 * points _gameManager at this instance, loads the tank group data and finds the InGameUI object.
 */
using UnityEngine;
using UnityEngine.UI;

public class TankGameManager : MonoBehaviour
{
  public  static TankGameManager _gameManager;
    public int ObstaclesDestroyed;
    public bool GameStarted;
    public int CurrentObstaclestoDestroy;
    public bool CanFire;
    public bool LevelComplere;
    public bool currentGameWin;
    public Shader TochangeShader;
    public GameObject RedYelloBox;
    public int CurrentStep;
    public TankGroupData tankGrounp; 
    public InGameUI _InGameUI;
    
   
    void Awake()
    {
        _gameManager = this;
        tankGrounp = Resources.Load<TankGroupData>("Prefabs/TankGroupData");
        _InGameUI = GameObject.Find("InGameUI").GetComponent<InGameUI>();
      
    }
    void Update()
    {
        // A negative count is pulled back to zero here once per frame.
        if(CurrentObstaclestoDestroy <= 0)
        {
            CurrentObstaclestoDestroy = 0;
        }
    }

}
