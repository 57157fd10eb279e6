/*
 * Drives the in-game HUD and the end-of-level panel. When enabled, it fills localized labels and
 * saved counters. During play, it animates diamond pickups into the HUD counter and then switches
 * to a win or fail view. Diamonds earned during play build up in diamondNum through AddDiamond;
 * when AddDiamond is called with isOver set, the win panel opens a second after its last gem
 * lands. Next is reached directly or through the rewarded-ad path, which doubles the amount first;
 * it banks the diamonds, advances the saved TTLevel, flies gems to the top counter and loads
 * Scene-Dev once they have all arrived. Restart, Home and Back load scenes at once.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.SceneManagement;

public class InGameUI : MonoBehaviour
{
    [Header("Texts")]
    public Text getReward;
    public Text getReward2;
    public Text back;
    public Text levelTitle;
    public Text challenge;

    public Text _HUDlevelTitle;
    public Text _HUDlevel;
    public Text _HUDDiamondText;
    public Text FireText;
    public Text fireTextNum;
    
    
    

    [Header("Reference")]
    public GameObject _HUDDiamond;
    public GameObject HUDUI;
    public GameObject GameComplete;
    public GameObject lEVELfAIL;


    public Text shots;
    public Transform midDiamond, topDiamond;
    public Text level;
    public int ttLevel;
    public Text midDiamondText;
    public Text topDiamondNum;
    public Button[] botton;
    public GameObject backBtn;
    public GameObject rewardDiamondFX;

    /// <summary>
    /// Diamonds earned in this level, summed by AddDiamond. The win panel shows it, GetReward2
    /// doubles it and Next banks it. It starts at zero with the component.
    /// </summary>
    int diamondNum;
    /// <summary>
    /// Runs on every enable, so the HUD is shown and both end panels are hidden before labels and
    /// counters are refreshed.
    /// </summary>
    void OnEnable()
    {
        HUDUI.SetActive(true);
        GameComplete.SetActive(false);
        lEVELfAIL.SetActive(false);
        Init();
        Refresh();
    }
    
    private void Init()
    {
        FireText.text = ApplicationLanguage.Text_label_speed;
        getReward.text = ApplicationLanguage.Text_label_getReward; 
        getReward2.text = ApplicationLanguage.Text_label_getReward2; 
        back.text = ApplicationLanguage.Text_label_back; 
        levelTitle.text = ApplicationLanguage.Text_label_level; 
        challenge.text = ApplicationLanguage.Text_label_challengeWin;
        _HUDlevelTitle.text = ApplicationLanguage.Text_label_level + ":";
    }
    private void Refresh()
    {
        print(PlayerData.Diamonds.ToString());
        topDiamondNum.text = PlayerData.Diamonds.ToString();
        // The shot speed shown grows by 4 per gun level: gun level 3 gives 20 + 12 = 32.
        fireTextNum.text = (20 + PlayerData.CurrentGunLevel * 4).ToString();
        // Defaults to level 1 when no TTLevel has been saved; Next increments it.
        ttLevel = PlayerPrefs.GetInt("TTLevel", 1);
        level.text = ttLevel.ToString();
        _HUDlevel.text = ttLevel.ToString();
    }

    void Start()
    {
        // GetInt returns 0 when Shots has never been saved.
        shots.text = PlayerPrefs.GetInt("Shots").ToString();
    }

    void Update()
    {
    }

    void OnDisable()
    {
    }

    public void ongamecomplete()
    {
        Debug.Log("Game Win");
        GameComplete.SetActive(true);
        HUDUI.SetActive(false);

        // Marks the active scene as won under its own name; Next writes the same flag.
        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 1);
        midDiamondText.text = diamondNum.ToString();
    }

    public void OnLevelFail()
    {
        Debug.Log("Game fail");
        // Reuses the GameComplete panel for failure: the diamond reward and action buttons are
        // hidden, only the back button stays, and the challenge text switches to the lose label.
        HUDUI.SetActive(false);
        midDiamond.gameObject.SetActive(false);

        foreach (Button button in botton)
        {
            button.gameObject.SetActive(false);
        }
        backBtn.SetActive(true);
        challenge.text = ApplicationLanguage.Text_label_challengeLose;
        GameComplete.SetActive(true);
    }

    public void CallBackReward()
    {
        AdManagerExtension.ExecuteRewardAds(this, GetReward2, null);
    }
    public void GetReward2()
    {
        AdmobInterface.instance.ShowRewardVideo();
        // Doubles the amount before Next adds it to the saved total.
        diamondNum = diamondNum * 2;
        Next();
    }
    public void Next()
    {
        // Flags the level just played as cleared before ttLevel moves on.
        PlayerPrefs.SetInt("Level" + ttLevel, 1);
        foreach (Button button in botton)
        {
            button.gameObject.SetActive(false);
        }

        ttLevel++;
        PlayerPrefs.SetInt("TTLevel", ttLevel);

        // Diamonds are saved before any gem animation runs, so the top counter, updated on each
        // landing, already shows the final total.
        PlayerData.Diamonds += diamondNum;
        PlayerData.SaveDiamonds();

        if (GameActionManager.Instance && GameActionManager.Instance != null)
        {
            GameActionManager.Instance.InstanceFxDiamonds(Vector.Vector3Zero, UIGameManager.Instance.GetPositionHubDiamonds(), diamondNum, () => ActionManagerExtension.PostActionEvent(GameActionManager.Instance, ActionEnums.ActionID.RefreshUIDiamonds, null));
        }

        // Counts down as gems land. The scene loads after the last one, or at once with zero diamonds.
        int index = diamondNum;
        for (int i = 0; i < diamondNum; i++)
        {
            // Each gem starts at scale zero within 2 units of the mid diamond, grows after a
            // stagger of 0.2 s per index, then flies to the top counter. With 3 diamonds, the last
            // gem starts growing at 0.4 s and lands near 1.8 s; Wait then loads the scene 0.4 s
            // later.
            Transform fx = Instantiate(rewardDiamondFX, transform, false).transform;
            fx.transform.localPosition = new Vector3(midDiamond.localPosition.x + UnityEngine.Random.Range(2f, -2f), midDiamond.localPosition.y + UnityEngine.Random.Range(2f, -2f));
            fx.transform.localScale = Vector3.zero;
            fx.DOScale(60f, 0.2f).SetEase(Ease.OutBack).SetDelay(i * 0.2f).SetEase(Ease.InBack).OnComplete(() =>
            {
                fx.DOMove(topDiamond.position, 1f).SetDelay(0.2f).SetEase(Ease.InBack).OnComplete(() =>
                {
                    index--;
                    topDiamondNum.text = PlayerData.Diamonds.ToString();
                    Destroy(fx.gameObject);
                    if(index == 0)
                    {
                        StartCoroutine(Wait());
                    }
                    
                });
            }).SetEase(Ease.InBack);
            
        }
        if (index == 0)
        {
            StartCoroutine(Wait());
        }

        PlayerPrefs.SetInt(SceneManager.GetActiveScene().name, 1);
    }

    /// <summary>
    /// A short pause so the last gem's landing is seen before Scene-Dev loads.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(0.4f);
        SceneManager.LoadScene("Scene-Dev");
    }

    

    public void Restart()
    {
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void Home()
    {
        SceneManager.LoadScene("Menu");
    }
    public void Back()
    {
        SceneManager.LoadScene("Scene-Dev");
    }


    /// <summary>
    /// Adds num to the level's total and flies num gems, staggered 0.2 s apart, from near the
    /// horizontal centre at the mid diamond's height to the HUD counter. Each landing adds 1 to the
    /// HUD text, which must hold an integer or int.Parse throws. With isOver true, the last landing
    /// starts WaitTime; with num zero, no gem lands and nothing follows.
    /// </summary>
    public void AddDiamond(int num, bool isOver)
    {
        diamondNum = diamondNum + num;
        int index = num;
        for (int i = 0; i < num; i++)
        {
            Transform fx = Instantiate(rewardDiamondFX, transform, false).transform;
            fx.transform.localPosition = new Vector3((Vector3.zero.x + UnityEngine.Random.Range(2f, -2f)), midDiamond.localPosition.y + UnityEngine.Random.Range(2f, -2f));
            fx.transform.localScale = Vector3.zero;
            fx.DOScale(60f, 0.2f).SetEase(Ease.OutBack).SetDelay(i * 0.2f).SetEase(Ease.InBack).OnComplete(() =>
            {
                fx.DOMove(_HUDDiamond.transform.position, 1f).SetDelay(0.2f).SetEase(Ease.InBack).OnComplete(() =>
                {
                    index--;
                    print("dsadsadsa");
                    _HUDDiamondText.text = (int.Parse(_HUDDiamondText.text) + 1).ToString();
                    Destroy(fx.gameObject);
                    if (index == 0 && isOver == true)
                    {
                        StartCoroutine(WaitTime());
                    }
                    
                });
            }).SetEase(Ease.InBack);
        }


    }
    /// <summary>
    /// Opens the win panel one second after the last gem of the final AddDiamond call lands.
    /// </summary>
    IEnumerator WaitTime()
    {
        yield return new WaitForSeconds(1f);
        ongamecomplete();
    }
}
