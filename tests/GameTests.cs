/*
 * Plays the example's scenes through a test host, much as a player would. Each test loads a scene
 * with Play, simulates clicks, mouse and key input through UnityHost, and advances frames or
 * seconds. It then checks the game manager, UI objects, PlayerData and saved PlayerPrefs. Hits are
 * delivered by sending contact messages from a spawned bullet, not through physics. The
 * constructor resets the saved prefs, PlayerData and mouse input before every test, and parallel
 * runs are disabled because that state is static and shared.
 */
using System.IO;
using System.Linq;
using ByteDance.Union;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job played through the example's scenes, as a player runs it.</summary>
public class GameTests
{
    /// <summary>
    /// Read from the static field on every access, so after a scene load it returns whatever
    /// manager that scene set.
    /// </summary>
    static TankGameManager Game => TankGameManager._gameManager;
    static InGameUI UI => Game._InGameUI;
    /// <summary>
    /// Looked up anew on each access with FindObjectOfType, so these return null until a level
    /// scene with these components is loaded.
    /// </summary>
    static LevelScript Level => Object.FindObjectOfType<LevelScript>();
    static PlayerController Player => Object.FindObjectOfType<PlayerController>();

    /// <summary>
    /// xUnit builds a new instance per test, so this runs before every test: it wipes saved prefs,
    /// sets diamonds to 0 and gun level to 1, and releases the left mouse button.
    /// </summary>
    public GameTests()
    {
        Scenes.Register();
        PlayerPrefs.DeleteAll();
        PlayerData.Diamonds = 0;
        PlayerData.CurrentGunLevel = 1;
        UnityHost.mouse[0] = false;
    }

    /// <summary>
    /// The assertion fails if Play.Until reports that the level never reached the
    /// started-and-can-fire state.
    /// </summary>
    static void StartLevel(string scene = "Level1")
    {
        Play.Load(scene);
        Assert.True(Play.Until(() => Game.GameStarted && Game.CanFire));
    }

    /// <summary>A bullet from the player's prefab, meeting the target as physics would.</summary>
    static void Hit(Component target, bool collision = false)
    {
        // The spawn point does not matter, because the contact is delivered by SendMessage rather
        // than by a physics step.
        GameObject bullet = Object.Instantiate(Player.BulletPrefab, Vector3.zero, Quaternion.identity);
        Collider c = target.GetComponent<Collider>();
        // With collision set, the bullet gets OnCollisionEnter with a Collision wrapping the
        // target's collider; otherwise it gets OnTriggerEnter with the collider itself. The stop
        // pieces below are hit through the collision path.
        bullet.SendMessage(collision ? "OnCollisionEnter" : "OnTriggerEnter", collision ? new Collision { collider = c } : c);
    }

    /// <summary>
    /// First throws if no sound has that name, so a misspelt name fails the test rather than
    /// returning false.
    /// </summary>
    static bool Playing(string sound) =>
        TankSoundManager._tankSoundManager.sounds.First(s => s.name == sound).source.isPlaying;

    /// <summary>
    /// For a level of StepsInLevel steps, this clears every step but the last, waiting for each to
    /// become active first. With 3 steps it clears steps 0 and 1, then waits until i is 2 and
    /// firing is allowed.
    /// </summary>
    static void ClearTowersBeforeTheLast()
    {
        for (int step = 0; step < Level.StepsInLevel - 1; step++)
        {
            Assert.True(Play.Until(() => Level.i == step && Game.GameStarted && Game.CanFire));
            Play.ClearTower();
        }
        Assert.True(Play.Until(() => Level.i == Level.StepsInLevel - 1 && Game.CanFire));
    }

    [Fact]
    public void PlaysLevel1FromTheMenuToTheEndScreen()
    {
        Play.Load("Menu");
        Play.Click("Play");
        // Each scene-changing click is followed by one frame so the requested load takes effect
        // before the next lookup.
        UnityHost.Step(Play.Frame);
        Play.Click("Level1");
        UnityHost.Step(Play.Frame);
        // Obstacle counts the HUD should show on Level1's three towers, checked before each tower
        // is cleared.
        int[] counts = { 3, 4, 7 };
        for (int step = 0; step < 3; step++)
        {
            Assert.True(Play.Until(() => Level.i == step && Game.GameStarted && Game.CanFire));
            Assert.Equal(counts[step].ToString(), Player.CurrentObstacleToDestroytext.text);
            Play.ClearTower();
        }
        Assert.True(Play.Until(() => UI.GameComplete.activeSelf));
        Assert.Equal(13, PlayerPrefs.GetInt("Shots"));
        // The end reward is accepted as either 1 or 2 diamonds, and the mid-screen text must match
        // the HUD.
        Assert.Contains(UI._HUDDiamondText.text, new[] { "1", "2" });
        Assert.Equal(UI._HUDDiamondText.text, UI.midDiamondText.text);
        Assert.Equal("Challenge complete!", UI.challenge.text);
        Assert.False(UI.HUDUI.activeSelf);
    }

    [Fact]
    public void MainMenuShowsUnlockedLevelsAndSwapsPanels()
    {
        // With Level1 saved as done, buttons Level1 and Level2 are interactable and the rest show
        // their lock child (child 1).
        PlayerPrefs.SetInt("Level1", 1);
        Play.Load("Menu");
        var menu = Object.FindObjectOfType<MainMenu>();
        Assert.True(menu.Menu.gameObject.activeSelf);
        Assert.False(menu.LevelSelection.gameObject.activeSelf);
        Play.Click("Play");
        Assert.False(menu.Menu.gameObject.activeSelf);
        for (int n = 0; n < Scenes.Levels; n++)
        {
            Transform button = menu.LevelParent.transform.GetChild(n);
            Assert.Equal("Level" + (n + 1), button.name);
            Assert.Equal((n + 1).ToString(), button.GetChild(0).GetComponent<Text>().text);
            Assert.Equal(n < 2, button.GetComponent<Button>().interactable);
            Assert.Equal(n >= 2, button.GetChild(1).gameObject.activeSelf);
        }
        Play.Click("Back");
        Assert.True(menu.Menu.gameObject.activeSelf);
        Play.Click("Privacy");
        Assert.Equal("https://game-privacy.example", UnityHost.openedURL);
        Play.Click("Play");
        // Level3 is locked, so clicking it leaves Menu active, while the unlocked Level2 loads.
        Play.Click("Level3");
        UnityHost.Step(Play.Frame);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Play.Click("Level2");
        UnityHost.Step(Play.Frame);
        Assert.Equal("Level2", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void FiringSpendsFireTimeUntilReleased()
    {
        Play.Load("Level1");
        Assert.False(Game.GameStarted);
        Assert.True(Play.Until(() => Game.GameStarted && Game.CanFire));
        // The first tower starts raised to local y 3.5.
        Assert.Equal(3.5f, Level.Towers[0].transform.localPosition.y, 0.01f);
        // Held for 0.5 s at gun level 1, bullets leave at z speed 29 and the fire-time image reads
        // about 0.25.
        UnityHost.mouse[0] = true;
        Play.Seconds(0.5f);
        BulletScript bullet = Object.FindObjectOfType<BulletScript>();
        Assert.Equal(29, bullet.GetComponent<Rigidbody>().velocity.z, 0.01f);
        Assert.Equal(0.25f, Player.TimeImage.fillAmount, 0.03f);
        // After 2.1 s of holding, the fire time is spent; the bullet count is taken and must not
        // grow during 0.5 s more of holding.
        Play.Seconds(1.6f);
        int fired = Object.FindObjectsOfType<BulletScript>().Length;
        Assert.True(Player.timefirfire <= 0);
        Play.Seconds(0.5f);
        Assert.Equal(fired, Object.FindObjectsOfType<BulletScript>().Length);
        // Releasing refills the fire time; 0.5 s after release it reads about 0.5.
        UnityHost.mouse[0] = false;
        Play.Seconds(0.5f);
        Assert.Equal(0.5f, Player.timefirfire, 0.03f);
    }

    [Fact]
    public void AnObstacleHitLowersTheCountAndBursts()
    {
        StartLevel();
        Collider obstacle = Play.Target();
        Hit(obstacle);
        // Level1's first tower has 3 obstacles, so one hit leaves 2 and saves one shot.
        Assert.Equal(2, Game.CurrentObstaclestoDestroy);
        Assert.Equal(1, PlayerPrefs.GetInt("Shots"));
        Assert.True(Playing("Hit"));
        // A hit obstacle is unparented and switched to the Burst shader at once; its collider is
        // off one frame later, and it is destroyed within 0.5 s. The check uses == null, since
        // Unity's equality reports destroyed objects as null.
        Assert.Null(obstacle.transform.parent);
        Assert.Equal("Burst", obstacle.GetComponent<MeshRenderer>().material.shader.name);
        UnityHost.Step(Play.Frame);
        Assert.False(obstacle.enabled);
        Play.Seconds(0.5f);
        Assert.True(obstacle == null);
        // Three more hits on whatever Play.Target returns, after which the HUD count reads 0 one
        // frame later.
        for (int n = 0; n < 3; n++) Hit(Play.Target());
        UnityHost.Step(Play.Frame);
        Assert.Equal("0", Player.CurrentObstacleToDestroytext.text);
    }

    [Fact]
    public void AClearedTowerMovesTheTankOnAndRaisesTheNext()
    {
        StartLevel();
        Assert.False(Player.BossLevel.activeSelf);
        Play.ClearTower();
        // After a cleared tower the tank moves to Positions[1], and a press in that frame spawns
        // no bullet; firing is allowed again after about 1.05 s.
        Assert.True(Play.Until(() => Level.i == 1 && Game.GameStarted));
        Assert.Equal(Level.Positions[1].position.z, Player.transform.position.z, 0.01f);
        UnityHost.mouse[0] = true;
        UnityHost.Step(Play.Frame);
        Assert.Null(Object.FindObjectOfType<BulletScript>());
        UnityHost.mouse[0] = false;
        Play.Seconds(1.05f);
        Assert.True(Game.CanFire);
        Assert.False(Player.BossLevel.activeSelf);
        Play.ClearTower();
        Assert.True(Play.Until(() => Level.i == 2 && Game.CanFire));
        // The third step puts the tank at Positions[3] (not 2), shows the boss object and sets 7
        // obstacles.
        Assert.Equal(Level.Positions[3].position.z, Player.transform.position.z, 0.01f);
        Assert.True(Player.BossLevel.activeSelf);
        Assert.Equal(7, Game.CurrentObstaclestoDestroy);
    }

    [Fact]
    public void TheChestOpensPaysDiamondsAndEndsTheLevel()
    {
        StartLevel();
        ClearTowersBeforeTheLast();
        while (Play.Target().name.Contains("Obstacle")) Hit(Play.Target());
        Treasure chest = Level.TreasureScript;
        Hit(chest);
        // One hit lowers the chest's health to 2 and spawns an effect. Within 0.3 s the effect
        // grows, rises and fades its first mesh to alpha 0, and by 0.55 s it is gone.
        Assert.Equal(2, chest.TreasureHealth);
        TreasureEffect effect = Object.FindObjectOfType<TreasureEffect>();
        float y = effect.transform.localPosition.y;
        Play.Seconds(0.3f);
        Assert.True(effect.transform.localScale.x > 1 && effect.transform.localPosition.y > y);
        Assert.Equal(0, effect.meshesh[0].GetComponent<MeshRenderer>().material.color.a, 0.01f);
        Play.Seconds(0.25f);
        Assert.True(effect == null);
        // Two more hits open the chest: only DiamondObj is shown, confetti plays, the end screen
        // appears and Level1 is saved as done.
        Hit(chest);
        Hit(chest);
        Assert.True(Play.Until(() => chest.DiamondObj.activeSelf));
        Assert.False(chest.DiamondObj2.activeSelf);
        Assert.True(Level.ConfetiEffect.activeSelf);
        Assert.True(Play.Until(() => UI.GameComplete.activeSelf));
        Assert.True(Game.LevelComplere);
        Assert.Contains(UI._HUDDiamondText.text, new[] { "1", "2" });
        Assert.Equal(1, PlayerPrefs.GetInt("Level1"));
    }

    [Fact]
    public void AStopStrikeFailsTheLevelUntilTheChestIsHit()
    {
        StartLevel();
        Transform stop = Level.RotatingRings[0].transform.GetChild(0);
        // Striking the first ring's stop piece fails the level: play stops, the Fail sound plays,
        // and the end screen shows the failed text with every button in botton hidden but the back
        // button.
        Hit(stop, true);
        Assert.False(Game.GameStarted);
        Assert.True(Playing("Fail"));
        Assert.True(UI.GameComplete.activeSelf);
        Assert.Equal("Challenge failed!", UI.challenge.text);
        Assert.All(UI.botton, b => Assert.False(b.gameObject.activeSelf));
        Assert.True(UI.backBtn.activeSelf);

        // After the chest has been hit, the same stop strike no longer fails the level.
        StartLevel();
        Hit(Level.TreasureScript);
        Hit(Level.RotatingRings[0].transform.GetChild(0), true);
        Assert.True(Game.GameStarted);
        Assert.False(UI.GameComplete.activeSelf);
    }

    [Fact]
    public void ADiamondPickUpAddsToTheRewardAndTheHud()
    {
        StartLevel();
        // The pickup saves Gem as 1 and plays Win, and both the diamond and the bullet are gone
        // after one frame. The HUD shows 1 after 1.5 s.
        GameObject diamond = GameObject.Find("Diamond");
        Hit(diamond.transform);
        Assert.Equal(1, PlayerPrefs.GetInt("Gem"));
        Assert.True(Playing("Win"));
        UnityHost.Step(Play.Frame);
        Assert.True(diamond == null && Object.FindObjectOfType<BulletScript>() == null);
        Play.Seconds(1.5f);
        Assert.Equal("1", UI._HUDDiamondText.text);
        UI.ongamecomplete();
        Assert.Equal("1", UI.midDiamondText.text);
    }

    [Fact]
    public void TheHudShowsProgressAndNextSavesIt()
    {
        // Seeds saved progress so the HUD shows level 3, 7 shots and 5 diamonds, and gun level 2
        // shows a fire speed of 28.
        PlayerPrefs.SetInt("TTLevel", 3);
        PlayerPrefs.SetInt("Shots", 7);
        PlayerData.Diamonds = 5;
        PlayerData.CurrentGunLevel = 2;
        StartLevel("Level3");
        Assert.Equal("Level:", UI._HUDlevelTitle.text);
        Assert.Equal("Speed", UI.FireText.text);
        Assert.Equal("3", UI._HUDlevel.text);
        Assert.Equal("28", UI.fireTextNum.text);
        Assert.Equal("5", UI.topDiamondNum.text);
        Assert.Equal("7", UI.shots.text);
        Hit(GameObject.Find("Diamond").transform);
        Play.Seconds(1.5f);
        // Next with 5 stored diamonds and 1 collected saves Level3 as done, TTLevel 4 and Diamonds
        // 6. After 1.45 s both diamond texts read 6, then Scene-Dev loads.
        UI.Next();
        Assert.Equal(1, PlayerPrefs.GetInt("Level3"));
        Assert.Equal(4, PlayerPrefs.GetInt("TTLevel"));
        Assert.Equal(6, PlayerPrefs.GetInt("Diamonds"));
        Play.Seconds(1.45f);
        Assert.Equal("6", UIGameManager.Instance.diamondsText.text);
        Assert.Equal("6", UI.topDiamondNum.text);
        Assert.True(Play.Until(() => SceneManager.GetActiveScene().name == "Scene-Dev"));

        int videos = AdmobInterface.instance.videosShown;
        Hit(GameObject.Find("Diamond").transform);
        Play.Seconds(1.5f);
        // With one gem collected, the reward callback takes diamonds from 6 to 8 and counts two
        // more videos.
        UI.CallBackReward();
        Assert.Equal(8, PlayerData.Diamonds);
        Assert.Equal(videos + 2, AdmobInterface.instance.videosShown);

        // Restart reloads Scene-Dev and Home goes to Menu; from Level1, Next and Back both lead to
        // Scene-Dev.
        UI.Restart();
        UnityHost.Step(Play.Frame);
        Assert.Equal("Scene-Dev", SceneManager.GetActiveScene().name);
        UI.Home();
        UnityHost.Step(Play.Frame);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Play.Load("Level1");
        UI.Next();
        Assert.True(Play.Until(() => SceneManager.GetActiveScene().name == "Scene-Dev"));
        Play.Load("Level1");
        UI.Back();
        UnityHost.Step(Play.Frame);
        Assert.Equal("Scene-Dev", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void ChoosingAnUnlockedGunSavesItForTheNextLevel()
    {
        // TTLevel 3 unlocks the first three guns: their EnterBtn is enabled and white, and the
        // rest are disabled and grey.
        PlayerPrefs.SetInt("TTLevel", 3);
        Play.Load("Level1");
        // Opening, closing and reopening the panel checks that the list still shows after Close.
        Play.Click("Guns");
        Play.Click("Close");
        Play.Click("Guns");
        Transform list = GameObject.Find("List").transform;
        Assert.Equal(Scenes.Guns, list.childCount);
        Transform first = list.GetChild(0);
        Assert.Equal("Pea Shooter", first.Find("Name").GetComponent<Text>().text);
        Assert.Equal("Lv1", first.Find("Level").GetComponent<Text>().text);
        // The first gun's progress bar width is 384.24 × 14 / 150 = 35.86.
        Assert.Equal(384.24f * 14 / 150, first.Find("Process").GetComponent<RectTransform>().sizeDelta.x, 0.01f);
        for (int n = 0; n < Scenes.Guns; n++)
        {
            Button enter = list.GetChild(n).Find("EnterBtn").GetComponent<Button>();
            Assert.Equal(n < 3, enter.enabled);
            Assert.Equal(n < 3 ? Color.white : Color.gray, enter.GetComponent<Image>().color);
        }
        // Choosing the second gun updates the sprite and level text, saves CurrentGunLevel 2 and
        // hides the list. The next level then spawns Tank2 under the player, and its bullets fly
        // at 33 instead of 29.
        list.GetChild(1).GetComponent<UIGunView>().OnClick();
        Assert.Equal("Gun2", Object.FindObjectOfType<GameManager>().gunImage.sprite.name);
        Assert.Equal("2", GameObject.Find("GunLevel").GetComponent<TextMesh>().text);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentGunLevel"));
        Assert.False(list.gameObject.activeInHierarchy);

        StartLevel();
        Assert.NotNull(Player.transform.Find("Tank2(Clone)"));
        UnityHost.mouse[0] = true;
        UnityHost.Step(Play.Frame);
        Assert.Equal(33, Object.FindObjectOfType<BulletScript>().GetComponent<Rigidbody>().velocity.z, 0.01f);
    }

    [Fact]
    public void AWatchedAdPaysTheBonus()
    {
        Play.Load("Menu");
        // Starting from the 0 set in the constructor, the bonus leaves 10 diamonds both in memory
        // and in prefs.
        Play.Click("Bonus");
        Assert.Equal(10, PlayerData.Diamonds);
        Assert.Equal(10, PlayerPrefs.GetInt("Diamonds"));
    }

    [Fact]
    public void TheScreenshotKeyTakesAShot()
    {
        Play.Load("Level1");
        // With the key set to P, pressing G leaves the number pref at 0, while P writes the first
        // numbered screenshot. The file is deleted afterwards so it cannot remain for a later run.
        Object.FindObjectOfType<takeScreenShot>().key = KeyCode.P;
        UnityHost.keys.Add(KeyCode.G);
        UnityHost.Step(Play.Frame);
        Assert.Equal(0, PlayerPrefs.GetInt("number"));
        UnityHost.keys.Add(KeyCode.P);
        UnityHost.Step(Play.Frame);
        Assert.True(File.Exists("Screenshot_1080X1920_1.png"));
        File.Delete("Screenshot_1080X1920_1.png");
    }

    [Fact]
    public void SceneryTurns()
    {
        Play.Load("Level1");
        var still = new GameObject("Still").AddComponent<RotateScript>();
        // A 90°/s turn on y for RotateAndStop; the randdomSpeed object sets its own speed. After 1
        // s the first ring has turned 90°.
        still.Type = RoataionType.RotateAndStop;
        still.Speed = new Vector3(0, 90, 0);
        var random = new GameObject("Random").AddComponent<RotateScript>();
        random.Type = RoataionType.randdomSpeed;
        Play.Seconds(1);
        Assert.Equal(90, Level.RotatingRings[0].transform.localEulerAngles.y, 2.0);
        bool turned = false, stopped = false;
        // Over 250 frames the test records at least one frame where y changed and one where it did
        // not, which shows turning alternating with stopping.
        for (int n = 0; n < 250; n++)
        {
            float y = still.transform.localEulerAngles.y;
            UnityHost.Step(Play.Frame);
            if (y == still.transform.localEulerAngles.y) stopped = true;
            else turned = true;
        }
        Assert.True(turned && stopped);
        Assert.InRange(random.Speed.y, 20, 79);
        Assert.NotEqual(0, random.transform.localEulerAngles.y);

        Play.Load("Menu");
        Play.Seconds(1);
        // The menu tank has turned 30° after 1 s. The turret sway follows sin(2t)·20, with 360
        // added and the result taken mod 360 so a value of −10 becomes 350, matching
        // localEulerAngles.
        Assert.Equal(30, GameObject.Find("ShowTank").transform.localEulerAngles.y, 1.0);
        float sway = GameObject.Find("ShowTurret").transform.localEulerAngles.y;
        Assert.Equal((Mathf.Sin(Time.timeSinceLevelLoad * 2) * 20 + 360) % 360, sway, 0.5);
    }

    /// <summary>
    /// An empty listener is enough because the test only checks that the same instance is passed
    /// through.
    /// </summary>
    class Listener : IDislikeInteractionListener { }

    [Fact]
    public void AdDislikeCallsTheJavaSide()
    {
        // The host's AndroidJavaObject records each call, so the test checks the call order and
        // that the callback wraps the given listener.
        var java = new AndroidJavaObject("com.bytedance.sdk.openadsdk.TTNativeExpressAd");
        var dislike = new AdDislike(java);
        var listener = new Listener();
        dislike.ShowDislikeDialog();
        dislike.SetDislikeInteractionCallback(listener);
        Assert.Equal("showDislikeDialog", java.calls[0].methodName);
        Assert.Equal("setDislikeInteractionCallback", java.calls[1].methodName);
        Assert.Same(listener, ((DislikeInteractionCallback)java.calls[1].args[0]).listener);
    }
}
