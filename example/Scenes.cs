/*
 * Builds in code the prefabs, data assets and scenes of the game and registers each scene's
 * builder with UnityHost. Register makes the shared prefabs and assets once. Menu or Level then
 * runs on every load of its scene, so scene objects are rebuilt each time while the prefabs and
 * assets stay the same objects. The builders create objects, set public fields directly and
 * private serialized fields through Set, and bind button listeners. No Awake or OnEnable fires
 * while a builder runs, so every field is in place before the scene's scripts wake.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The engine's part: the prefabs, data assets and scenes, built in code as a loaded scene would
/// hold them, with their fields set as the editor sets them.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Levels sets both the number of level scenes and the number of level buttons in the menu.
    /// Guns sizes the tank list, gun data, sprites and names alike, so gun level n sits at index n
    /// - 1 in each of them.
    /// </summary>
    public const int Levels = 5, Guns = 25;
    /// <summary>
    /// One shader, shared by every material that Renderer creates.
    /// </summary>
    static readonly Shader shader = Shader.Find("Standard");
    /// <summary>
    /// Made once by Register and shared by every scene build. Level hands bullet, hitEffect and
    /// diamondEffect to the scene's components.
    /// </summary>
    static GameObject bullet, hitEffect, diamondEffect, gunView;
    static ItemNodeGroupData gunData;
    static ItemNodeImage gunImages;
    static ItemShopDetail gunNames;

    public static void Register()
    {
        // bullet also marks that registration has already happened, so a second call changes
        // nothing and the shared assets remain the same objects.
        if (bullet) return;
        // Prefab objects are kept out of the active hierarchy, so FindObjectsOfType skips them and
        // adding components to them sends no Awake until they are instantiated.
        bullet = UnityHost.Prefab("Bullet");
        bullet.AddComponent<BulletScript>();
        bullet.AddComponent<Rigidbody>();
        bullet.AddComponent<Collider>();
        hitEffect = UnityHost.Prefab("RedYelloBox");
        // The hit effect holds two child meshes, Red and then Yellow, each with one material.
        hitEffect.AddComponent<TreasureEffect>().meshesh = new[] { Mesh("Red", hitEffect.transform), Mesh("Yellow", hitEffect.transform) };
        diamondEffect = UnityHost.Prefab("DiamondFX");
        diamondEffect.AddComponent<Image>();

        var tanks = ScriptableObject.CreateInstance<TankGroupData>();
        // Tank1 to Tank25 in order, stored under the path that Resources.Load must be given to
        // return this asset.
        tanks.tankPrefsbs = Enumerable.Range(1, Guns).Select(n => UnityHost.Prefab("Tank" + n)).ToList();
        UnityHost.AddAsset("Prefabs/TankGroupData", tanks);

        gunView = UnityHost.Prefab("GunView");
        var view = gunView.AddComponent<UIGunView>();
        Button enter = Add<Button>("EnterBtn", gunView.transform);
        enter.gameObject.AddComponent<Image>();
        Set(view, "gunName", Label("Name", gunView.transform));
        Set(view, "level", Label("Level", gunView.transform));
        Set(view, "_TextBtn", Label("Text", enter.transform));
        Set(view, "EnterBtn", enter);
        Set(view, "image", Add<Image>("Image", gunView.transform));
        // Process needs a RectTransform, so its type is passed to Go, and the GameObject
        // constructor creates that in place of a plain Transform.
        Set(view, "process", Go("Process", gunView.transform, typeof(RectTransform)).transform);
        Set(view, "processText", Label("ProcessText", gunView.transform));
        gunData = ScriptableObject.CreateInstance<ItemNodeGroupData>();
        gunData.items = Enumerable.Range(1, Guns).Select(n => ScriptableObject.CreateInstance<ItemData>()).ToList();
        // IndexOf finds each item's own position because every item is a distinct instance, so
        // item 0 gets level 1 and item 24 gets level 25. GetDataItemWithLevel then finds an item
        // by that number.
        gunData.items.ForEach(item => item.level = gunData.items.IndexOf(item) + 1);
        gunImages = ScriptableObject.CreateInstance<ItemNodeImage>();
        // The sprites are named Gun1 to Gun25 and the name keys Gun_1 to Gun_25.
        // GetSpriteWithLevel(level) and GetName(level) both read index level - 1.
        gunImages.sprites = Enumerable.Range(1, Guns).Select(n => new Sprite { name = "Gun" + n }).ToList();
        gunNames = ScriptableObject.CreateInstance<ItemShopDetail>();
        gunNames.names = Enumerable.Range(1, Guns).Select(n => "Gun_" + n).ToList();

        // Build indices are Menu 0, LevelN N, and Scene-Dev 6. Scene-Dev reuses the Level builder,
        // so it has the same three towers.
        UnityHost.AddScene("Menu", 0, Menu);
        for (int n = 1; n <= Levels; n++) UnityHost.AddScene("Level" + n, n, Level);
        UnityHost.AddScene("Scene-Dev", Levels + 1, Level);
    }

    /// <summary>
    /// Menu and LevelSelection are separate root RectTransforms. LevelParent sits under
    /// LevelSelection and holds the five level buttons.
    /// </summary>
    static void Menu()
    {
        var menu = Add<MainMenu>("MainMenu", null);
        menu.Menu = (RectTransform)Go("Menu", null, typeof(RectTransform)).transform;
        menu.LevelSelection = (RectTransform)Go("LevelSelection", null, typeof(RectTransform)).transform;
        menu.LevelParent = Go("Levels", menu.LevelSelection);
        Add<Button>("Play", menu.Menu).onClick.AddListener(menu.PlayButton);
        Add<Button>("Privacy", menu.Menu).onClick.AddListener(menu.Privacy);
        Add<Button>("Back", menu.LevelSelection).onClick.AddListener(menu.BackButton);
        for (int n = 1; n <= Levels; n++)
        {
            // All five level buttons share one name and one listener, menu.LevelPlay. The only
            // thing that tells them apart is the clicked object, which UnityHost.Click stores in
            // EventSystem.current.currentSelectedGameObject before it invokes the listener.
            Button level = Add<Button>("Button", menu.LevelParent.transform);
            level.onClick.AddListener(menu.LevelPlay);
            Label("Label", level.transform);
            Go("Lock", level.transform);
        }
        var ads = Add<TestAds>("Ads", menu.Menu);
        Add<Button>("Bonus", menu.Menu).onClick.AddListener(ads.Test);
        Add<TankRoself>("ShowTank", null).speed = 30;
        // The turret sways about Y only, with an angle limit of 20 and a frequency of 2.
        var sway = Add<TrignometricRotation>("ShowTurret", null);
        sway.AngleLimit = new Vector3(0, 20, 0);
        sway.RotationFrequency = new Vector3(0, 2, 0);
    }

    static void Level()
    {
        // Components added here get Awake and OnEnable only after this method returns, when
        // UnityHost.Load wakes each root object. That is why it is safe to assign their fields
        // after AddComponent.
        var manager = Add<TankGameManager>("TankGameManager", null);
        manager.TochangeShader = Shader.Find("Burst");
        manager.RedYelloBox = hitEffect;
        manager.gameObject.AddComponent<takeScreenShot>();

        var ui = Add<InGameUI>("InGameUI", null);
        Transform hud = (ui.HUDUI = Go("HUD", ui.transform)).transform;
        ui._HUDlevelTitle = Label("LevelTitle", hud);
        ui._HUDlevel = Label("Level", hud);
        ui._HUDDiamond = Go("HUDDiamond", hud);
        // Only the diamond text starts non-empty ("0"). The other labels start empty, and Show
        // skips them until a script writes to them.
        ui._HUDDiamondText = Label("DiamondText", ui._HUDDiamond.transform, "0");
        ui.FireText = Label("FireText", hud);
        ui.fireTextNum = Label("FireNum", hud);
        ui.shots = Label("Shots", hud);
        // Program waits for this panel's activeSelf to know that the level has ended.
        Transform end = (ui.GameComplete = Go("GameComplete", ui.transform)).transform;
        ui.levelTitle = Label("LevelTitle", end);
        ui.level = Label("Level", end);
        ui.challenge = Label("Challenge", end);
        ui.midDiamond = Go("MidDiamond", end).transform;
        ui.midDiamondText = Label("MidDiamondText", ui.midDiamond);
        // botton[0] is Next and botton[1] is Reward. Play.Click finds Next by its object name, not
        // by its index.
        ui.botton = new[] { Add<Button>("Next", end), Add<Button>("Reward", end) };
        ui.botton[0].onClick.AddListener(ui.Next);
        ui.botton[1].onClick.AddListener(ui.CallBackReward);
        ui.getReward = Label("Text", ui.botton[0].transform);
        ui.getReward2 = Label("Text", ui.botton[1].transform);
        Button back = Add<Button>("Back", end);
        back.onClick.AddListener(ui.Back);
        ui.backBtn = back.gameObject;
        ui.back = Label("Text", back.transform);
        ui.lEVELfAIL = Go("LevelFail", ui.transform);
        ui.topDiamond = Go("TopDiamond", ui.transform).transform;
        // The top diamond and the UIGameManager counter below both sit at local y 900.
        ui.topDiamond.localPosition = new Vector3(0, 900, 0);
        ui.topDiamondNum = Label("TopDiamondNum", ui.topDiamond);
        ui.rewardDiamondFX = diamondEffect;

        var player = Add<PlayerController>("Player", null);
        player.movePlayer = player.gameObject.AddComponent<MovePlayer>();
        Go("Cube", player.transform);
        Go("Main Camera", player.transform);
        player.ShootPosition = Go("ShootPoint", player.transform).transform;
        player.ShootPosition.localPosition = new Vector3(0, 1, 1);
        player.BulletPrefab = bullet;
        player.CurrentObstacleToDestroytext = Label("Count", Go("CountPanel", hud).transform);
        player.TimeImage = Add<Image>("TimeBar", hud);
        player.BossLevel = Go("Boss", hud);
        player.fireRate = 0.1f;
        // maxTime and timefirfire both start at 2.
        player.maxTime = player.timefirfire = 2;

        var level = Add<LevelScript>("Level", null);
        level.playerControl = player;
        level.FinalColor = Color.red;
        // Obstacle counts per tower: three towers holding 4, 5 and 4 obstacles, 13 in all.
        int[] obstacles = { 4, 5, 4 };
        level.Towers = new GameObject[obstacles.Length];
        level.RotatingRings = new GameObject[obstacles.Length];
        level.ringMaterials = new MeshRenderer[obstacles.Length];
        for (int k = 0; k < obstacles.Length; k++)
        {
            Transform stage = Go("Stage" + k, level.transform).transform;
            // Stages are spaced along z at 20, 50 and 80.
            stage.localPosition = new Vector3(0, 0, 20 + 30 * k);
            level.Towers[k] = Go("Tower", stage);
            // Only the last tower gets the treasure, with health 3. It is created before the
            // obstacles, so it is the tower's first child. Play.Target turns to it only when no
            // child named Obstacle is left.
            if (k == obstacles.Length - 1)
            {
                level.TreasureScript = Add<Treasure>("Treasure", level.Towers[k].transform);
                level.TreasureScript.gameObject.AddComponent<Collider>();
                level.TreasureScript.TreasureHealth = 3;
                level.TreasureScript.DiamondObj = Go("Diamonds", level.TreasureScript.transform);
                level.TreasureScript.DiamondObj2 = Go("Closed", level.TreasureScript.transform);
                level.TreasureScript.TrunkDoor = Go("Lid", level.TreasureScript.transform);
                // The chest sits at local y 1, above every obstacle.
                level.TreasureScript.transform.localPosition = new Vector3(0, 1, 0);
            }
            for (int j = 0; j < obstacles[k]; j++)
            {
                GameObject obstacle = Mesh("Obstacle", level.Towers[k].transform);
                obstacle.AddComponent<Collider>();
                // Obstacle j sits at local y -j, so the one added last is lowest. On the middle
                // tower, Play.Target picks y -4 first and y 0 last.
                obstacle.transform.localPosition = new Vector3(0, -j, 0);
            }
            level.RotatingRings[k] = Go("Ring", stage);
            level.RotatingRings[k].AddComponent<RotateScript>().Speed = new Vector3(0, 90, 0);
            // Each ring's renderer has three materials, and ringMaterials[k] points at ring k's
            // renderer.
            level.ringMaterials[k] = Renderer(level.RotatingRings[k], 3);
            // Each ring gets two colliders, both named Stop.
            Add<Collider>("Stop", level.RotatingRings[k].transform);
            Add<Collider>("Stop", level.RotatingRings[k].transform);
        }
        Add<Collider>("Diamond", level.transform).transform.localPosition = new Vector3(2, 3, 20);
        level.Positions = Enumerable.Range(1, 4).Select(n => Go("Point" + n, level.transform).transform).ToArray();
        // For n = 0 to 3 this gives x = 3, 0, 3, 0 and z = 15, 30, 45, 60.
        for (int n = 0; n < 4; n++) level.Positions[n].localPosition = new Vector3(n % 2 == 0 ? 3 : 0, 0, 15 * (n + 1));
        level.ConfetiEffect = Go("Confetti", level.transform);
        level.ConfetiEffect.SetActive(false);

        // Sounds Hit, Win and Fail, each with a clip of the same name at volume and pitch 1.
        // TankSoundManager.Awake later gives each one its own AudioSource.
        Add<TankSoundManager>("Sounds", null).sounds = new[] { "Hit", "Win", "Fail" }
            .Select(n => new Sound { name = n, clip = new AudioClip { name = n }, volume = 1, pitch = 1 }).ToArray();
        Add<GameActionManager>("GameActionManager", null).fxDiamond = diamondEffect;
        var top = Add<UIGameManager>("UIGameManager", null);
        top.diamondsText = Label("Diamonds", top.transform);
        top.diamondsText.transform.localPosition = new Vector3(0, 900, 0);

        var choice = Add<UIChoiceGunManager>("GunChoice", null);
        // The GameManager on the same object shows the chosen gun's sprite in the child Image
        // named Gun.
        choice.gameObject.AddComponent<GameManager>().gunImage = Add<Image>("Gun", choice.transform);
        GameObject content = Go("Content", choice.transform);
        content.SetActive(false);
        // Each field name must match a private instance field of UIChoiceGunManager exactly.
        // Otherwise GetField returns null and the SetValue call in Set throws a
        // NullReferenceException.
        Set(choice, "_ItemNodeGroup", gunData);
        Set(choice, "_TransformStart", Go("List", content.transform).transform);
        Set(choice, "Gun", gunView);
        Set(choice, "_ItemNodeImage", gunImages);
        Set(choice, "tm", Add<TextMesh>("GunLevel", player.transform));
        Set(choice, "TransformContent", content.transform);
        Set(choice, "_ChoiceGunDetail", gunNames);
        // The panel content starts inactive. The HUD's Guns button calls choice.Init, and the
        // Close button inside the content calls choice.Close.
        Add<Button>("Guns", hud).onClick.AddListener(choice.Init);
        Add<Button>("Close", content.transform).onClick.AddListener(choice.Close);
    }

    /// <summary>
    /// Because SetParent is called with worldPositionStays false, the object keeps local position
    /// zero and sits at the parent's origin. A null parent leaves it at the scene root.
    /// </summary>
    static GameObject Go(string name, Transform parent, params Type[] types)
    {
        var g = new GameObject(name, types);
        g.transform.SetParent(parent, false);
        return g;
    }

    /// <summary>
    /// Each call creates a new object that carries just this one component besides its Transform.
    /// </summary>
    static T Add<T>(string name, Transform parent) where T : Component, new() => Go(name, parent).AddComponent<T>();

    static Text Label(string name, Transform parent, string text = "")
    {
        Text label = Add<Text>(name, parent);
        label.text = text;
        return label;
    }

    static MeshRenderer Renderer(GameObject g, int materials)
    {
        MeshRenderer r = g.AddComponent<MeshRenderer>();
        // Each material is its own object, but all of them use the shared shader.
        r.materials = Enumerable.Range(0, materials).Select(n => new Material(shader)).ToArray();
        return r;
    }

    static GameObject Mesh(string name, Transform parent)
    {
        GameObject g = Go(name, parent);
        Renderer(g, 1);
        return g;
    }

    /// <summary>Sets a serialized private field, as a loaded scene does.</summary>
    static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
}
