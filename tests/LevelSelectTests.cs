/*
 * Drives the game's level-select screen through the Play helpers and checks the save in
 * PlayerPrefs, the state of the widgets and the loaded scene name. Each test starts from
 * Play.Fresh, so the save is empty and Globals are reset before it runs. A test loads or enters a
 * scene, presses buttons or types text, and then advances frames before asserting. Tests run one
 * at a time because they share PlayerPrefs, Globals and the console.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelSelectTests
{
    /// <summary>
    /// xUnit builds a new instance for every test, so this reset runs before each one.
    /// </summary>
    public LevelSelectTests() => Play.Fresh();

    [Fact]
    public void SkipIntroOpensLevelSelectOnANewSave()
    {
        Play.Load("StartUp");
        Play.Press("SkipIntro");
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Assert.Equal("x 1", Play.Get<Text>("FishBis").text);
        Assert.Equal("Level 1", Play.Get<Text>("LevelUpText").text);
    }

    [Fact]
    public void IslandsUnlockAtLevelsThreeAndFive()
    {
        PlayerPrefs.SetInt("Level", 3);
        Play.Load("LevelSelect");
        Assert.True(Play.Get<Button>("Island2").interactable);
        Assert.False(Play.Find("Locked2").activeSelf);
        Assert.False(Play.Get<Button>("Island3").interactable);
        Assert.True(Play.Find("Locked3").activeSelf);
        // The scene is already loaded here, so the lock state of island 3 must follow the save
        // after one more frame, without a reload.
        PlayerPrefs.SetInt("Level", 5);
        Engine.Frame();
        Assert.True(Play.Get<Button>("Island3").interactable);
        Assert.False(Play.Find("Locked3").activeSelf);
        Play.Press("Island3");
        Assert.Equal("Island3", Application.loadedLevelName);
    }

    /// <summary>
    /// Each row gives a code and the Coins and Level the save must hold after it. For example,
    /// "FeedMe" on a new save ends with 1001 coins and level 1.
    /// </summary>
    [Theory]
    [InlineData("FeedMe", 1001, 1)]
    [InlineData("CatNap", 1, 2)]
    [InlineData("plasma", 1, 3)]
    [InlineData("BRAMBLE", 99999, 100)]
    public void CheatCodeChangesTheSaveAndShowsTheBanner(string code, int coins, int level)
    {
        Play.Load("LevelSelect");
        Play.Press("Settings");
        // Type returns whether the text was accepted. A code that matches clears the box and shows
        // the banner for half a second.
        Assert.True(Engine.Type(code));
        Engine.Frame();
        Assert.Equal(coins, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(level, PlayerPrefs.GetInt("Level"));
        Assert.Equal("", Play.Get<InputField>("CheatText").text);
        Play.ShownFor("CheatActive", 0.5f);
    }

    [Fact]
    public void CheatCodeInAnotherSpellingDoesNothing()
    {
        Play.Load("LevelSelect");
        Play.Press("Settings");
        // Codes are matched case-sensitively. This spelling leaves coins at the default of 1,
        // shows no banner and stays in the box.
        Engine.Type("fEEDME");
        Engine.Run(0.1f);
        Assert.Equal(1, PlayerPrefs.GetInt("Coins"));
        Assert.False(Play.Find("CheatActive").activeSelf);
        Assert.Equal("fEEDME", Play.Get<InputField>("CheatText").text);
    }

    [Fact]
    public void SettingsOpenAndResetAsksFirst()
    {
        PlayerPrefs.SetString("NormalB1", "Wheat");
        PlayerPrefs.SetInt("Level", 5);
        Play.Load("LevelSelect");
        Play.Press("Settings");
        Assert.True(Play.Find("SettingsPanel").activeSelf);
        Assert.False(Play.Find("LevelSelectionStuff").activeSelf);
        Play.Press("ResetData");
        // Denying the reset leaves both the save and the settings panel unchanged.
        Play.Press("DenyDelete");
        Assert.Equal("Wheat", PlayerPrefs.GetString("NormalB1"));
        Assert.True(Play.Find("SettingsPanel").activeSelf);
        Play.Press("ResetData");
        Assert.True(Play.Find("DeletePanel").activeSelf);
        Play.Press("ConfirmDelete");
        Assert.Equal("", PlayerPrefs.GetString("NormalB1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Level"));
        // After closing, the screen shows the wiped save: level 1, one fish, and islands 2 and 3
        // locked again.
        Play.Press("Close");
        Assert.True(Play.Find("LevelSelectionStuff").activeSelf);
        Assert.Equal("Level 1", Play.Get<Text>("LevelUpText").text);
        Assert.Equal("x 1", Play.Get<Text>("FishBis").text);
        Assert.False(Play.Get<Button>("Island2").interactable);
        Assert.True(Play.Find("Locked3").activeSelf);
        Assert.False(Play.Find("SettingsPanel").activeSelf);
    }

    [Fact]
    public void ScenesLeadBackToLevelSelect()
    {
        // The Tutorial button loads the scene named TestScene.
        Play.Enter("Tutorial");
        Assert.Equal("TestScene", Application.loadedLevelName);
        Play.Press("Return");
        Assert.Equal("LevelSelect", Application.loadedLevelName);
        Play.Press("StartScreen");
        Assert.Equal("StartUp", Application.loadedLevelName);
    }

    [Fact]
    public void EveryFifthReturnRequestsAnAd()
    {
        // The console is captured so the test can see the ad message. The finally block restores
        // it even if an assert fails.
        var shown = new StringWriter();
        var console = Console.Out;
        Console.SetOut(shown);
        try
        {
            for (var visit = 1; visit <= 5; visit++)
            {
                Play.Enter("Island1");
                Play.Press("Return");
                // Only the fifth return logs the ad request, and the first four must not.
                Assert.Equal(visit == 5, shown.ToString().Contains("interstitial ad requested"));
            }
        }
        finally
        {
            Console.SetOut(console);
        }
        // The counter is back at 0 after the fifth return, so the count starts again.
        Assert.Equal(0, Globals.AdCounter);
    }

    /// <summary>
    /// A progress of 100 raises the level to 2 and empties the bar to 0. A progress of 99 keeps
    /// level 1 and the bar at 99.
    /// </summary>
    [Theory]
    [InlineData(100, "Level 2", 0)]
    [InlineData(99, "Level 1", 99)]
    public void FullBarRaisesTheLevel(int progress, string level, float bar)
    {
        PlayerPrefs.SetInt("LevelUpProgress", progress);
        Play.Load("LevelSelect");
        Engine.Frame();
        Assert.Equal(level, Play.Get<Text>("LevelUpText").text);
        Assert.Equal(bar, Play.Get<Slider>("LevelUpBar").value);
    }
}
