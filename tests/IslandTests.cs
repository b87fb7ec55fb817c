/*
 * Drives the island scene through the Play helpers and Engine, and checks the results in UI state,
 * saved PlayerPrefs keys and Globals. The tests cover menu toggling, planting and harvesting
 * crops, hiring, hearing and selling band cats, and restoring saved placements per island. Timing
 * checks step Engine frames of 0.02 s, so every duration in them is a whole number of frames.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class IslandTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so Play.Fresh runs before every test.
    /// </summary>
    public IslandTests() => Play.Fresh();

    static bool Shown(string tile) => Play.Get<SpriteRenderer>(tile).enabled;

    [Fact]
    public void HudMenusTakeTurnsAndTilesStayHidden()
    {
        // Coins is saved before entering the scene, so the HUD label shows it as "x 7".
        PlayerPrefs.SetInt("Coins", 7);
        Play.Enter("Island1");
        Assert.Equal("x 7", Play.Get<Text>("FishBis").text);
        Assert.False(Play.Find("CropMenu").activeSelf);
        Assert.False(Play.Find("BandMenu").activeSelf);
        Assert.DoesNotContain(Scenes.Tiles, Shown);
        Play.Press("Crops");
        Assert.True(Play.Find("CropMenu").activeSelf);
        Assert.False(Play.Find("BandMenu").activeSelf);
        Play.Press("Band");
        Assert.False(Play.Find("CropMenu").activeSelf);
        Assert.True(Play.Find("BandMenu").activeSelf);
        // Pressing Band a second time closes the band menu, and the tiles are still hidden
        // afterwards.
        Play.Press("Band");
        Assert.False(Play.Find("BandMenu").activeSelf);
        Assert.DoesNotContain(Scenes.Tiles, Shown);
    }

    [Fact]
    public void ChosenCropIsPlantedOnTheClickedTile()
    {
        Play.Enter("Island1");
        Play.Press("Crops");
        Play.Press("Wheat");
        Assert.All(Scenes.Tiles, tile => Assert.True(Shown(tile)));
        // The clicked tile hides all the tiles again, and the wheat clone takes that tile's
        // position.
        Play.Click("B1");
        Assert.Equal(Play.Find("B1").transform.position, Play.Find("Wheat(Clone)").transform.position);
        Assert.DoesNotContain(Scenes.Tiles, Shown);
        Assert.Equal("Wheat", PlayerPrefs.GetString("NormalB1"));
    }

    [Theory]
    [InlineData("Wheat", 1, 5)]
    [InlineData("Corn", 4, 10)]
    public void RipeCropHarvestsIntoBiscuitsForThePot(string crop, int biscuits, int progress)
    {
        Play.Enter("Island1");
        Play.Press("Crops");
        Play.Press(crop);
        Play.Click("B1");
        // Run(11.9f) steps 595 frames and Run(0.1f) steps 5 more. The crop is not harvested at the
        // first click but is at the second. Wheat yields 1 biscuit and 5 progress, corn yields 4
        // and 10.
        Engine.Run(11.9f);
        Play.Click("B1");
        Assert.NotNull(Play.Find(crop + "(Clone)"));
        Assert.Equal(0, PlayerPrefs.GetInt("LevelUpProgress"));
        Engine.Run(0.1f);
        Play.Click("B1");
        Assert.Null(Play.Find(crop + "(Clone)"));
        Assert.Equal(progress, PlayerPrefs.GetInt("LevelUpProgress"));
        Assert.Equal("Star", PlayerPrefs.GetString("NormalB1"));
        Assert.Equal(biscuits, Engine.Objects.Count(o => o.tag == "Coin"));
        Assert.False(Play.Get<AudioSource>("FishPot").isPlaying);
        // Run(2) steps 100 frames. In that time every Coin clone is gone, the saved count rises
        // and the pot's sound starts.
        Engine.Run(2);
        Assert.Equal(0, Engine.Objects.Count(o => o.tag == "Coin"));
        Assert.Equal(1 + biscuits, PlayerPrefs.GetInt("Coins"));
        Assert.True(Play.Get<AudioSource>("FishPot").isPlaying);
    }

    [Fact]
    public void HiredCatStandsOnTheTileAndCosts()
    {
        PlayerPrefs.SetInt("Coins", 10);
        Play.Enter("Island1");
        Play.Press("Band");
        Play.Press("Lv1");
        Play.Click("E2");
        // A click at E2 hits the newest active object whose collider holds the point, and here
        // that is the tile itself.
        var cat = Play.Find("BandM1(Clone)");
        Assert.Equal("DrumCat", cat.tag);
        Assert.Equal(Play.Find("E2").transform.position, cat.transform.position);
        // The cat copies its tile's sortingOrder, which is 3 for row E.
        Assert.Equal(Play.Get<SpriteRenderer>("E2").sortingOrder, cat.GetComponent<SpriteRenderer>().sortingOrder);
        Assert.Equal(0, Globals.Biscuits);
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("BandL1", PlayerPrefs.GetString("NormalE2"));
    }

    [Fact]
    public void TooFewBiscuitsShowsTheTextForASecond()
    {
        PlayerPrefs.SetInt("Coins", 10);
        Play.Enter("Island1");
        Play.Press("Band");
        // Coins 10 buys Lv1 in the previous test, but here Lv2 is refused: BandL2 stays false and
        // the tiles stay hidden.
        Engine.Press("Lv2");
        Play.ShownFor("NEBtext", 1);
        Assert.False(Globals.BandL2);
        Assert.DoesNotContain(Scenes.Tiles, Shown);
    }

    [Fact]
    public void SavedPlacementsAreRestoredPerIsland()
    {
        PlayerPrefs.SetString("NormalB1", "Wheat");
        PlayerPrefs.SetString("PlasmaC2", "Carrot");
        PlayerPrefs.SetString("TestB1", "Wheat");
        Play.Enter("Island1");
        // One frame after entering is enough for the saved placement to appear. B1's collider then
        // ends up disabled.
        Engine.Frame();
        Assert.Equal(Play.Find("B1").transform.position, Play.Find("Wheat(Clone)").transform.position);
        Assert.False(Play.Get<BoxCollider2D>("B1").enabled);
        Assert.Null(Play.Find("Carrots(Clone)"));

        PlayerPrefs.SetInt("Level", 3);
        // Level 3 is set before entering Island2, and the test expects the Plasma-prefixed key to
        // be used there.
        Play.Enter("Island2");
        Assert.Equal(Play.Find("C2").transform.position, Play.Find("Carrots(Clone)").transform.position);
        Assert.Null(Play.Find("Wheat(Clone)"));

        Play.Enter("Tutorial");
        Assert.Null(Play.Find("Wheat(Clone)"));
    }

    [Fact]
    public void TrackIsHeardWhileItsCatStands()
    {
        PlayerPrefs.SetString("NormalB1", "BandL1");
        Play.Enter("Island1");
        Engine.Frame();
        // Only the track of the standing cat is at full volume; the other five are at 0.
        Assert.Equal(1, Play.Get<AudioSource>("Drums").volume);
        Assert.All(new[] { "Guitar", "Singing", "Cymbol", "Piano", "Bass" }, track => Assert.Equal(0, Play.Get<AudioSource>(track).volume));
        Assert.True(Play.Get<AudioSource>("Drums").isPlaying);
        Assert.Equal(1, Globals.Biscuits);
    }

    [Fact]
    public void CatEarnsAtOnceAndEveryTwentySeconds()
    {
        PlayerPrefs.SetString("NormalB1", "BandL1");
        Play.Enter("Island1");
        Engine.Frame();
        Assert.Equal(4, PlayerPrefs.GetInt("LevelUpProgress"));
        // Run(19.98f) steps 999 frames with no new progress. The next 0.02 s brings the total to
        // 1000 frames, or 20 s, and adds 4 more.
        Engine.Run(19.98f);
        Assert.Equal(4, PlayerPrefs.GetInt("LevelUpProgress"));
        Engine.Run(0.02f);
        Assert.Equal(8, PlayerPrefs.GetInt("LevelUpProgress"));
    }

    [Fact]
    public void CatIsSoldOnlyWhenTheAnswerIsYes()
    {
        PlayerPrefs.SetString("NormalB1", "BandL1");
        PlayerPrefs.SetString("NormalC1", "BandL6");
        Play.Enter("Island1");
        Engine.Frame();
        // The cat clone is newer than the tile, so clicking B1 selects the cat rather than the
        // tile.
        Play.Click("B1");
        Engine.Frame();
        Assert.True(Play.Find("SellMenu").activeSelf);
        Assert.Equal("x 5", Play.Get<Text>("SellText").text);
        Play.Press("SellNo");
        Engine.Frame();
        Assert.False(Play.Find("SellMenu").activeSelf);
        Assert.NotNull(Play.Find("BandM1(Clone)"));

        var biscuits = Globals.Biscuits;
        Play.Click("B1");
        // The menu shows the price for the last cat clicked, 80 for BandL6, compared with 5 for
        // BandL1.
        Play.Click("C1");
        Assert.Equal("x 80", Play.Get<Text>("SellText").text);
        Play.Press("SellYes");
        Engine.Frame();
        Assert.Equal(biscuits + 80, PlayerPrefs.GetInt("Coins"));
        // A sold tile's saved key returns to "Star", and only the sold cat's clone is removed.
        Assert.Equal("Star", PlayerPrefs.GetString("NormalC1"));
        Assert.Null(Play.Find("BandM6(Clone)"));
        Assert.NotNull(Play.Find("BandM1(Clone)"));
        Assert.False(Play.Find("SellMenu").activeSelf);
    }
}
