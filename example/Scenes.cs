/*
 * Builds each named scene from code. Every scene gets a camera, an AudioAssistant holding the
 * named clips and a Gui root whose ButtonEvents receives all the window prefabs; the switch then
 * adds the scene's own objects. Window, Buttons and Wire turn "path:Method" strings into
 * persistent click listeners on the Button at that path, so a click calls the named method on a
 * chosen component. Prefabs, sprites and clips are blank and only named. A clip may carry an event
 * that calls a method with an int.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The engine's part: builds each scene and its prefabs from the game's classes, as the scene files
/// and prefabs would hold them. Art and clips are named blank placeholders; no game rule lives here.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// AudioAssistant.Shot looks clips up by these names, so a Shot for a name missing here plays
    /// nothing.
    /// </summary>
    static readonly string[] Sounds =
    {
        "UIButton", "Star", "Star1", "Star2", "Star3", "SwapFailed", "SwapSuccess", "Shoot", "Bonus", "Kong",
        "BombCrush", "TargetIsReached", "BuySpell", "Coins", "CreateCrossBomb",
    };

    public static void Build(string scene)
    {
        // Every scene starts with the same shared objects, and the switch below only adds to them.
        GameObject camera = new GameObject("Main Camera");
        // Set back from the plane z = 0, where GameUtils places the board squares.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<Camera>();
        camera.AddComponent<ScreenSize>();

        // Each scene makes a new AudioAssistant, but its Awake destroys every copy after the
        // first. The clips set here therefore only matter in the first scene loaded.
        AudioAssistant audio = new GameObject("AudioAssistant").AddComponent<AudioAssistant>();
        audio.musicClip = new AudioClip { name = "Music" };
        audio.sounds = Array.ConvertAll(Sounds, s => new AudioClip { name = s });

        Transform gui = new GameObject("Gui").transform;
        ButtonEvents events = Add<ButtonEvents>(gui, "ButtonEvents");
        Transform canvas = Child(gui, "Canvas");
        // Windows runs for every scene, so any scene's ButtonEvents can open any window.
        Windows(events);

        switch (scene)
        {
            case "LogoScene":
                new GameObject("Logo").AddComponent<LogoSetScene>();
                Add<Rotate>(canvas, "Loading").gameObject.SetActive(false);
                break;
            case "MenuScene":
                Menu(canvas, events);
                break;
            case "LevelsScene":
                Levels(canvas, events);
                break;
            case "LevelScene":
                Level(canvas, events);
                break;
            // An unknown name throws only after the camera, audio and Gui above have been made.
            default:
                throw new ArgumentException("no scene " + scene);
        }
    }

    static void Menu(Transform canvas, ButtonEvents events)
    {
        WorldChange world = new GameObject("WorldChange").AddComponent<WorldChange>();
        // One preview per world, named world1 to world6 for the six worlds.
        world.previews = new Sprite[Constants.TOTLAL_WORLDS];
        for (int i = 0; i < world.previews.Length; i++) world.previews[i] = Art("world" + (i + 1));
        Wire(world.transform, "btnLeft", world, "LeftClick");
        Wire(world.transform, "btnRight", world, "RightClick");
        // The play button and the preview image below both load the levels scene.
        Wire(world.transform, "WorldPreview/btnPlay", events, "GotoLevelsClick");
        Wire(world.transform, "WorldPreview/Preview", events, "GotoLevelsClick");

        Add<TotalCoins>(canvas, "TotalCoins");
        Add<TotalStars>(canvas, "TotalStars");
        Add<BtnAchivements>(canvas, "btnAchivements");
        Child(canvas, "btnAchivements/New");
        // For example, "btnShop:ShopClick" wires Gui/Canvas/btnShop to ButtonEvents.ShopClick.
        // Both achievement buttons call the same method.
        Buttons(canvas, events, "btnAchivements:AchivementsClick", "btnNewAchivements:AchivementsClick", "btnRate:RateClick",
            "btnSettings:SettingsClick", "btnShop:ShopClick", "btnSpells:SpellsClick", "btnUpgrade:UpgradeClick", "btnSkills:SkillsClick");
    }

    static void Levels(Transform canvas, ButtonEvents events)
    {
        MapLevels map = new GameObject("MapLevels").AddComponent<MapLevels>();
        map.levelPrefab = Prefab("MapLevel");
        map.levelPrefab.AddComponent<MapLevel>();
        // Each map level gets a 1.4 × 1.4 collider, which is what a click at a point can hit.
        map.levelPrefab.AddComponent<BoxCollider2D>().size = new Vector2(1.4f, 1.4f);

        Paging paging = Add<Paging>(canvas, "Paging");
        paging.pageFull = Art("page_full");
        paging.pageEmpty = Art("page_empty");
        // The paging arrows turn MapLevels' pages rather than calling ButtonEvents.
        Wire(paging.transform, "btnLeft", map, "Back");
        Wire(paging.transform, "btnRight", map, "Next");

        Add<Title>(canvas, "Title");
        Add<WorldTitle>(canvas, "WorldTitle");
        Add<Statistic>(canvas, "Statistic");
        Buttons(canvas, events, "btnBack:GotoMenuClick", "btnSettings:SettingsClick", "btnShop:ShopClick", "btnSpells:SpellsClick",
            "btnUpgrade:UpgradeClick", "btnSkills:SkillsClick");
    }

    static void Level(Transform canvas, ButtonEvents events)
    {
        World world = new GameObject("World").AddComponent<World>();
        // The Kong hand is a plain object that World references, not a prefab. World calls its
        // Activate whenever the Kong fill reaches the price.
        world.kongHand = new GameObject("KongHand").AddComponent<KongHand>();
        world.cellPrefab = Tile();
        world.collectorPrefab = Prefab("Collector");
        world.collectorPrefab.AddComponent<Collector>();
        Network network = Prefab("Network").AddComponent<Network>();
        network.FadeIn = Clip("FadeIn");
        network.Jump = Clip("Jump");
        world.networkPrefab = network.gameObject;

        Spell spell = Prefab("Spell").AddComponent<Spell>();
        spell.brush = Art("brush");
        spell.hammer = Art("hammer");
        spell.explosion1Prefab = Explosion();
        // ButtonEvents.UseSpell instantiates this prefab while a brush or hammer charge is left.
        events.spellPrefab = spell.gameObject;

        Add<Informer>(canvas, "Informer");
        // Hidden until World.ShowPlusBonus finds it at Gui/Canvas/PlusBonus and shows it.
        Child(canvas, "PlusBonus").gameObject.SetActive(false);
        Buttons(canvas, events, "btnSettings:SettingsClick", "btnBrush:BrushClick", "btnHammer:HammerClick", "btnMix:MixClick");
    }

    static GameObject Tile()
    {
        Cell cell = Prefab("Cell").AddComponent<Cell>();
        // The collider is one CELL_SIZE square, the same as the spacing GameUtils puts between
        // squares, so neighbouring tiles' colliders meet with no gap or overlap.
        cell.gameObject.AddComponent<BoxCollider2D>().size = Constants.CELL_SIZE;
        Child(cell.transform, "Bonus").gameObject.SetActive(false);
        cell.cellPresets = new List<GameObject>();
        // Six presets, cell0 to cell5, one for each colour. World.Start caps its colour count at
        // this number, so world 4 asks for 3 + 4 = 7 colours and gets 6.
        for (int i = 0; i < 6; i++)
        {
            CellPreset preset = Prefab("CellPreset" + i).AddComponent<CellPreset>();
            preset.defaultSprite = Art("cell" + i);
            preset.leftSprite = Art("cell" + i + "_left");
            preset.rightSprite = Art("cell" + i + "_right");
            preset.topSprite = Art("cell" + i + "_top");
            preset.bottomSprite = Art("cell" + i + "_bottom");
            cell.cellPresets.Add(preset.gameObject);
        }
        cell.bonusBrush = Art("bonus_brush");
        cell.bonusHammer = Art("bonus_hammer");
        cell.bonusMix = Art("bonus_mix");
        cell.bonusGems = Art("bonus_gems");
        cell.stoun = Art("stoun");
        cell.ultimate = Art("ultimate");
        cell.bossPlace = Art("boss_place");
        cell.FadeIn = Clip("FadeIn");
        cell.Minimizing = Clip("Minimizing");
        cell.Jump = Clip("Jump");

        cell.chainPrefab = Prefab("Chain");
        cell.icePrefab = Prefab("Ice");
        Child(cell.icePrefab.transform, "Shine");
        cell.scorePrefab = Prefab("ScorePopup");
        // The popup's clip calls Destroy on its object.
        Add<PopupScore>(cell.scorePrefab.transform, "PopupScores").GetComponent<Animation>().clip = Clip("PopupScore", "Destroy");
        cell.coinsPrefab = Prefab("Coins");
        cell.coinsPrefab.AddComponent<Coins>();
        cell.explosionPrefab = Explosion();
        return cell.gameObject;
    }

    /// <summary>
    /// Each call makes a new explosion prefab, so the tile and the spell hold separate ones.
    /// </summary>
    static GameObject Explosion()
    {
        GameObject explosion = Prefab("Explosion");
        explosion.AddComponent<ParticleSystemAutoDestroy>();
        return explosion;
    }

    static void Windows(ButtonEvents events)
    {
        LevelStart levelStart = Window<LevelStart>("LevelStart", "btnPlay:Play", "btnClose:Close");
        // The three star pairs, each full star a child of its empty star.
        for (int i = 1; i <= 3; i++) Child(levelStart.transform, "Canvas/Window/star" + i + "Empty/star" + i + "Full");
        events.levelStartPrefab = levelStart.gameObject;
        events.messageBoxPrefab = Window<MessageBox>("MessageBox", "btnCancel:Close").gameObject;
        events.settingsPrefab = Window<Settings>("Settings", "btnOk:Close").gameObject;
        events.aboutPrefab = Window<About>("About", "btnClose:Close").gameObject;
        events.achivementMessagePrefab = Window<AchivementMessage>("AchivementMessage", "btnClose:Close").gameObject;
        events.losePrefab = Window<Lose>("Lose", "btnRestart:Restart", "btnClose:Close").gameObject;
        events.upgradePrefab = Window<Upgrade>("Upgrade", "UpgradeBrush/btnBuy:UpgradeBrush", "UpgradeHammer/btnBuy:UpgradeHammer",
            "UpgradeMix/btnBuy:UpgradeMix", "GemsAdd/btnShop:OpenShop", "btnClose:Close").gameObject;

        Shop shop = Window<Shop>("Shop", "btnGetFree:GetFreeGems", "btnClose:Close");
        // The shop's root also carries a Purchaser. Its four gem buttons call BuyID1 to BuyID4 on
        // the Purchaser, not on Shop.
        Purchaser purchaser = shop.gameObject.AddComponent<Purchaser>();
        for (int i = 1; i <= 4; i++) Wire(shop.transform, "Canvas/Window/btnGems" + i, purchaser, "BuyID" + i);
        events.shopPrefab = shop.gameObject;

        Help help = Window<Help>("Help", "btnClose:Close");
        HelpPage page = Add<HelpPage>(help.transform, "Canvas/Window/Page");
        page.pages = new[] { Art("help1"), Art("help2"), Art("help3") };
        // The page image starts on the first of the three help pages.
        page.GetComponent<UnityEngine.UI.Image>().sprite = page.pages[0];
        Wire(help.transform, "Canvas/Window/btnNext", page, "Next");
        Wire(help.transform, "Canvas/Window/btnBack", page, "Back");
        events.helpPrefab = help.gameObject;

        Achivements achivements = Window<Achivements>("Achivements", "btnClose:Close");
        Achivement item = Prefab("Achivement").AddComponent<Achivement>();
        item.fullIcon = Art("prize_full");
        item.emptyIcon = Art("prize_empty");
        achivements.achivementPrefab = item.gameObject;
        events.achivementsPrefab = achivements.gameObject;

        Spells spells = Window<Spells>("Spells", "btnClose:Close");
        Add<SpellsShop>(spells.transform, "Canvas/Window/SpellsShop");
        events.spellsPrefab = spells.gameObject;

        Skills skills = Window<Skills>("Skills", "GemsAdd/btnShop:OpenShop", "btnClose:Close");
        for (int i = 1; i <= 4; i++)
        {
            // Twelve buttons, tiers 1 to 4 in three panels, each passing its tier as the stored
            // argument. For example, PricePanel/btnLvl2 calls UpgradePrice(2).
            Wire(skills.transform, "Canvas/Window/KongSkill/PricePanel/btnLvl" + i + "/btnBuy", skills, "UpgradePrice", i);
            Wire(skills.transform, "Canvas/Window/KongSkill/PowerPanel/btnLvl" + i + "/btnBuy", skills, "UpgradePower", i);
            Wire(skills.transform, "Canvas/Window/KongSkill/AccuracyPanel/btnLvl" + i + "/btnBuy", skills, "UpgradeAccuracy", i);
        }
        events.skillsPrefab = skills.gameObject;

        // The Next button only closes the window.
        Victory victory = Window<Victory>("Victory", "btnNext:Close", "btnRestart:Restart", "btnShare:Share");
        for (int i = 1; i <= 3; i++)
            Add<VictoryStar>(victory.transform, "Canvas/Window/Stars/Star" + i).GetComponent<Animation>().clip = Clip("Star" + i, "PlaySound", i);
        events.victoryPrefab = victory.gameObject;
    }

    /// <summary>
    /// A window prefab with its component on the root and buttons ("path:Method", under
    /// Canvas/Window) wired to that component.
    /// </summary>
    static T Window<T>(string name, params string[] buttons) where T : Component
    {
        T window = Prefab(name).AddComponent<T>();
        foreach (string button in buttons)
        {
            string[] parts = button.Split(':');
            // "btnClose:Close" wires Canvas/Window/btnClose to the window component's Close. The
            // part before the colon may itself be a path, as in "UpgradeBrush/btnBuy".
            Wire(window.transform, "Canvas/Window/" + parts[0], window, parts[1]);
        }
        return window;
    }

    static void Buttons(Transform canvas, ButtonEvents events, params string[] buttons)
    {
        foreach (string button in buttons)
        {
            string[] parts = button.Split(':');
            // Here paths are relative to the canvas, and the target is always ButtonEvents.
            Wire(canvas, parts[0], events, parts[1]);
        }
    }

    static void Wire(Transform root, string path, Component target, string method, params object[] args)
    {
        // The listener stores its target, method name and arguments on the Button and is called
        // with them on each click.
        Child(root, path).GetComponent<UnityEngine.UI.Button>().onClick.AddPersistentListener(target, method, args);
    }

    static Transform Child(Transform parent, string path)
    {
        // Resolves one slash-separated name at a time, each under the last. The builder never
        // creates a child before naming it (Canvas under a new Gui, for example), so every path
        // rests on FindChild alone.
        foreach (string name in path.Split('/')) parent = parent.FindChild(name);
        return parent;
    }

    static T Add<T>(Transform parent, string path) where T : Component
    {
        return Child(parent, path).gameObject.AddComponent<T>();
    }

    /// <summary>
    /// Every prefab starts as an empty named object handed to Engine.MakePrefab, and components are
    /// added to what it returns.
    /// </summary>
    static GameObject Prefab(string name) { return Engine.MakePrefab(new GameObject(name)); }

    /// <summary>
    /// A blank sprite that carries only its name, which show prints as sprite=.
    /// </summary>
    static Sprite Art(string name) { return new Sprite { name = name }; }

    /// <summary>
    /// A blank clip; given a method, the clip calls it with the argument when it ends.
    /// </summary>
    static AnimationClip Clip(string name, string method = null, int argument = 0)
    {
        AnimationClip clip = new AnimationClip { name = name };
        // The event's int is the only argument passed, so Clip("Star2", "PlaySound", 2) leads to
        // PlaySound(2).
        if (method != null) clip.AddEvent(new AnimationEvent { functionName = method, intParameter = argument });
        return clip;
    }
}
