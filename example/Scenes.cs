// The host's part: builds each of the game's scenes in code, with the objects and wiring that its
// scene file would hold, and registers it for Application.LoadLevel.
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Scene builders that Engine.Load calls after clearing the previous scene. Every GameObject made
/// here joins Engine's object list through its constructor, and Engine sends Awake to all of them
/// once the builder returns.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// The island tiles that UImanager names; the letter is the row, the digit the place in it.
    /// </summary>
    public static readonly string[] Tiles =
    {
        "A1", "B1", "C1", "C2", "C3", "D1", "D2", "D3", "E1", "E2", "E3", "F1", "F2", "F3", "G1", "G2", "G3",
        "H1", "H2", "H3", "I1", "I2", "I3", "J1", "J2", "J3", "K1", "K2", "K3", "L1", "L2", "L3", "M1",
    };

    /// <summary>
    /// Register has to run before the first Application.LoadLevel, because Engine.Load calls
    /// Scenes[name], and the dictionary indexer throws KeyNotFoundException for a name that was
    /// never registered.
    /// </summary>
    public static void Register()
    {
        Engine.Scenes["StartUp"] = StartUp;
        Engine.Scenes["LevelSelect"] = LevelSelect;
        // All four names map to the same builder, so Application.loadedLevelName is the only thing
        // that tells these scenes apart once they are built.
        foreach (var island in new[] { "Island1", "Island2", "Island3", "TestScene" }) Engine.Scenes[island] = Island;
    }

    static void StartUp()
    {
        var buttons = Make("ButtonsManager").AddComponent<ButtonsManager>();
        // A null parent makes SkipIntro a root object, so it is active as soon as it is made.
        Press("SkipIntro", null, buttons.SkipIntro);
    }

    static void LevelSelect()
    {
        var manager = Make("LevelSelectManager").AddComponent<LevelSelectManager>();
        // LevelSelectionStuff parents the level buttons and labels. activeInHierarchy follows the
        // parent chain, so deactivating this one object hides every child from Engine.Press,
        // Engine.Click and Show.
        var stuff = manager.LevelSelectionStuff = Make("LevelSelectionStuff");
        Press("Island1", stuff, manager.IslandLoad1);
        // Island2 and Island3 are built non-interactable. Engine.Press still finds them and
        // returns true, but it skips onClick until something sets interactable to true.
        manager.Island2Button = Press("Island2", stuff, manager.IslandLoad2, false);
        manager.Island3Button = Press("Island3", stuff, manager.IslandLoad3, false);
        manager.Locked2 = Image("Locked2", stuff);
        manager.Locked3 = Image("Locked3", stuff);
        Press("Tutorial", stuff, manager.Tutorial);
        Press("StartScreen", stuff, manager.StartScreen);
        Press("Settings", stuff, manager.OpenSettings);
        manager.LevelUpBar = Make("LevelUpBar", stuff).AddComponent<Slider>();
        // The Slider value setter clamps to [0, maxValue], and maxValue starts at 1. With the
        // default, setting a value of 40 would store 1, so maxValue must be raised before any
        // value is assigned.
        manager.LevelUpBar.maxValue = 100;
        manager.LevelUpText = Label("LevelUpText", stuff);
        manager.FishBis = Label("FishBis", stuff);
        // SettingsPanel starts inactive. Its children keep activeSelf true but are not active in
        // the hierarchy until the panel is shown. Until then Engine.Type finds no input field
        // here, because CheatText is this scene's only InputField.
        var settings = manager.SettingsPanel = Make("SettingsPanel", null, false);
        manager.CheatText = Make("CheatText", settings);
        manager.CheatText.AddComponent<InputField>();
        // CheatActive is inactive in its own right, so opening the panel does not show it;
        // something has to activate it directly.
        manager.CheatActive = Label("CheatActive", settings, "Cheat activated!", false).gameObject;
        Press("Close", settings, manager.CloseSettings);
        Press("ResetData", settings, manager.ResetDataButton);
        var delete = manager.DeletePanel = Make("DeletePanel", null, false);
        Press("ConfirmDelete", delete, manager.ConfirmDelete);
        Press("DenyDelete", delete, manager.DenyDelete);
    }

    /// <summary>
    /// Island1 to Island3 and the tutorial (TestScene) share one layout.
    /// </summary>
    static void Island()
    {
        var fish = Prefab("FishBis", "Coin");
        fish.AddComponent<FishBisMove>().speed = 8;
        var wheat = Prefab("Wheat");
        wheat.AddComponent<CollectWheat>().FishBis = fish;
        var cabbage = Prefab("Cabbage");
        cabbage.AddComponent<CollectCabbage>().FishBis = fish;
        var carrots = Prefab("Carrots");
        carrots.AddComponent<CollectCarrots>().FishBis = fish;
        var corn = Prefab("Corn");
        corn.AddComponent<CollectCorn>().FishBis = fish;
        var band = new[]
        {
            Prefab("BandM1", "DrumCat"), Prefab("BandM2", "GuitarCat"), Prefab("BandM3", "SingingCat"),
            Prefab("BandM4", "CymbolCat"), Prefab("BandM5", "PianoCat"), Prefab("BandM6", "BassCat"),
        };
        band[0].AddComponent<CollectL1>();
        band[1].AddComponent<CollectL2>();
        band[2].AddComponent<CollectL3>();
        band[3].AddComponent<CollectL4>();
        band[4].AddComponent<CollectL5>();
        band[5].AddComponent<CollectL6>();

        // The pot sits at x = 6. The tiles reach at most x = 2.5, a gap of 3.5, while Overlaps
        // needs a gap under 1 on each axis, so no tile ever triggers against the pot.
        var pot = Make("FishPot");
        pot.tag = "FishPot";
        pot.transform.position = new Vector3(6, 0, 0);
        pot.AddComponent<SpriteRenderer>();
        pot.AddComponent<BoxCollider2D>();
        pot.AddComponent<CoinSOund>();
        // The pot's AudioSource is never played at build time, so isPlaying stays false until a
        // behaviour calls Play.
        pot.AddComponent<AudioSource>();

        var cats = Make("CountCats").AddComponent<CountCats>();
        // Each track is tagged with its own name and is already playing with volume 1 before Awake
        // runs.
        cats.DrumMusic = Track("Drums");
        cats.GuitarCat = Track("Guitar");
        cats.SingingCat = Track("Singing");
        cats.CymbolCat = Track("Cymbol");
        cats.PianoCat = Track("Piano");
        cats.BassCat = Track("Bass");

        var ui = Make("UImanager").AddComponent<UImanager>();
        var buttons = Make("ButtonsManager").AddComponent<ButtonsManager>();
        // Grid parents all the tiles, so deactivating it takes every tile out of clicks and
        // trigger checks at once.
        ui.Grid = Make("Grid");
        foreach (var name in Tiles)
        {
            var tile = Make(name, ui.Grid);
            tile.tag = name;
            // The row comes from the letter and the place from the digit. For "C3", row 2 and
            // place 2 give position (2.5, -2.5). The 1.25 spacing is wider than the 1-unit
            // collider box, so neighbouring tiles never overlap, and a click at a tile's centre
            // hits only that tile.
            int row = name[0] - 'A', place = name[1] - '1';
            tile.transform.position = new Vector3(place * 1.25f, -row * 1.25f, 0);
            // sortingOrder grows downward, from 1 for A1 to 13 for M1.
            tile.AddComponent<SpriteRenderer>().sortingOrder = row + 1;
            tile.AddComponent<BoxCollider2D>();
            var grid = tile.AddComponent<GridButtons>();
            grid.ButtonName = name;
            grid.Wheat = wheat;
            grid.Cabbage = cabbage;
            grid.Carrots = carrots;
            grid.Corn = corn;
            grid.BandM1 = band[0];
            grid.BandM2 = band[1];
            grid.BandM3 = band[2];
            grid.BandM4 = band[3];
            grid.BandM5 = band[4];
            grid.BandM6 = band[5];
        }

        // FishBis, Crops, Band and Return are root objects, active from the start.
        ui.FishBis = Label("FishBis", null);
        Press("Crops", null, buttons.CropsButton);
        Press("Band", null, buttons.BandSelectButton);
        Press("Return", null, buttons.ReturnToLevelSelect);
        ui.CropMenu = Make("CropMenu");
        Press("Wheat", ui.CropMenu, buttons.WheatButton);
        Press("Cabbage", ui.CropMenu, buttons.CabbageButton);
        Press("Carrot", ui.CropMenu, buttons.CarrotButton);
        Press("Corn", ui.CropMenu, buttons.CornButton);
        ui.BandMenu = Make("BandMenu");
        Press("Lv1", ui.BandMenu, buttons.Lv1Button);
        Press("Lv2", ui.BandMenu, buttons.Lv2Button);
        Press("Lv3", ui.BandMenu, buttons.Lv3Button);
        Press("Lv4", ui.BandMenu, buttons.Lv4Button);
        Press("Lv5", ui.BandMenu, buttons.Lv5Button);
        Press("Lv6", ui.BandMenu, buttons.Lv6Button);
        // NEBtext keeps its fixed text but starts hidden. The field stores the label's GameObject,
        // not the Text.
        buttons.NEBtext = Label("NEBtext", null, "Not enough biscuits!", false).gameObject;
        // SellYes and SellNo sit under the inactive SellMenu, so Engine.Press cannot reach them
        // until the menu is shown.
        ui.SellMenu = Make("SellMenu", null, false);
        ui.SellText = Label("SellText", ui.SellMenu);
        Press("SellYes", ui.SellMenu, buttons.SellYesButton);
        Press("SellNo", ui.SellMenu, buttons.SellNoButton);
    }

    /// <summary>
    /// Only transform.parent is set. Position stays world-space, because this Transform has no
    /// local coordinates.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, bool active = true)
    {
        var made = new GameObject(name);
        if (parent != null) made.transform.parent = parent.transform;
        made.SetActive(active);
        return made;
    }

    /// <summary>
    /// The handler becomes onClick directly. Engine.Press checks interactable and active, not the
    /// Button's enabled flag.
    /// </summary>
    static GameObject Press(string name, GameObject parent, Action handler, bool interactable = true)
    {
        var button = Make(name, parent).AddComponent<Button>();
        button.onClick = handler;
        button.interactable = interactable;
        return button.gameObject;
    }

    static Text Label(string name, GameObject parent, string text = "", bool active = true)
    {
        var label = Make(name, parent, active).AddComponent<Text>();
        label.text = text;
        return label;
    }

    /// <summary>
    /// An image gets no collider, so a click never lands on it.
    /// </summary>
    static GameObject Image(string name, GameObject parent)
    {
        var image = Make(name, parent);
        image.AddComponent<SpriteRenderer>();
        return image;
    }

    static GameObject Track(string tag)
    {
        var track = Make(tag);
        track.tag = tag;
        track.AddComponent<AudioSource>().Play();
        return track;
    }

    /// <summary>
    /// Engine.Prefab keeps the object out of the scene. Instantiate later copies its components
    /// memberwise, so each clone gets its own SpriteRenderer, BoxCollider2D and behaviours with the
    /// same field values, for example FishBisMove speed 8.
    /// </summary>
    static GameObject Prefab(string name, string tag = "Untagged")
    {
        var prefab = Engine.Prefab(name);
        prefab.tag = tag;
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<BoxCollider2D>();
        return prefab;
    }
}
