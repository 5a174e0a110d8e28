/*
 * Drives the game's button handlers through Play, which clears PlayerPrefs and the static game
 * state before it loads a scene. Each test then sends text commands to Play.Run: "click" a path or
 * a point, "call" a method on an object's component, or "key". Each command returns a report of
 * the shown texts as "path: text" lines, with "== scene" at its start after a scene load. The
 * assertions search that report, look objects up by path, and read the saved counters in
 * GameStatus and PlayerPrefs. Every test opens its own scene first, because the state it checks is
 * static and shared.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ButtonEventsTests
{
    [Fact]
    public void MapLevelOpensLevelStartAndPlayLoadsTheLevel()
    {
        Play.Open("LevelsScene");
        // Level index 0 is the one titled "Level 1"; its 2 saved stars should light star2Full and
        // leave star3Full dark.
        LevelInfo.SaveLevelStatus(new LevelInfo { stars = 2 }, 0);
        // Reopens the map through the handler so that it reads the status just saved.
        Play.Run("call Gui/ButtonEvents GotoLevelsClick");
        // The point (-3, 2.6) is expected to fall on level 1's marker.
        string report = Play.Run("click -3 2.6");
        Assert.Contains("LevelStart/Canvas/Window/TitleBg/Title: Level 1", report);
        // star2Full sits under star2Empty, so Shown needs both of them active in the hierarchy.
        Assert.True(Play.Shown("LevelStart/Canvas/Window/star2Empty/star2Full"));
        Assert.False(Play.Shown("LevelStart/Canvas/Window/star3Empty/star3Full"));

        report = Play.Run("click LevelStart/Canvas/Window/btnPlay");
        Assert.StartsWith("== LevelScene", report);
        Assert.Contains("Informer/LevelText: 1", report);
    }

    [Fact]
    public void APressedLockedLevelOpensWithTheCKey()
    {
        Play.Open("LevelsScene");
        // The click at (0, 1.1) is expected to land on a locked level and open no window; the C
        // key pressed afterwards opens that level's start window, titled Level 7.
        Assert.DoesNotContain("LevelStart", Play.Run("click 0 1.1"));
        Assert.Contains("LevelStart/Canvas/Window/TitleBg/Title: Level 7", Play.Run("key C"));
    }

    [Fact]
    public void SettingsOfferHelpAndAboutInTheMenuAndAskBeforeLeavingALevel()
    {
        Play.Open("MenuScene");
        string report = Play.Run("click Gui/Canvas/btnSettings");
        Assert.Contains("btnAction1/Text: Help", report);
        Assert.Contains("btnAction2/Text: About", report);
        Play.Run("click Settings/Canvas/Window/btnAction2");
        Assert.NotNull(Game.Find("About"));
        Play.Run("click Settings/Canvas/Window/btnAction1");
        Assert.NotNull(Play.Get<HelpPage>("Help/Canvas/Window/Page"));

        // Inside a level the same two Settings buttons ask for confirmation: Action1 restarts the
        // level and Action2 leaves to the levels map.
        Play.Open("LevelScene");
        Play.Run("click Gui/Canvas/btnSettings");
        report = Play.Run("click Settings/Canvas/Window/btnAction1");
        Assert.StartsWith("== LevelScene", report);
        Assert.Contains("MessageBox/Canvas/Window/Text: You are sure that you want to restart this level?", report);
        // A non-zero shot count makes the restart visible, because it should fall back to 0.
        World.shots = 5;
        Play.Run("click MessageBox/Canvas/Window/btnOk");
        Assert.Equal(0, World.shots);

        Play.Run("click Gui/Canvas/btnSettings");
        Play.Run("click Settings/Canvas/Window/btnAction2");
        report = Play.Run("click MessageBox/Canvas/Window/btnOk");
        Assert.StartsWith("== LevelsScene", report);
    }

    [Fact]
    public void FreeGemsArriveOnceTheVideoIsWatched()
    {
        Play.Open("MenuScene");
        Play.Run("click Gui/Canvas/btnShop");
        // Each press pays FREE_GEMS_COUNT from 0 gems: after two presses the total is twice that.
        // The first press also records GET_FREE_GEMS.
        Play.Run("click Shop/Canvas/Window/btnGetFree");
        Assert.Equal(Constants.FREE_GEMS_COUNT, GameStatus.GetGems());
        Assert.True(PlayerPrefs.HasKey(Achivement.GetKey(AchivementType.GET_FREE_GEMS)));
        Play.Run("click Shop/Canvas/Window/btnGetFree");
        Assert.Equal(2 * Constants.FREE_GEMS_COUNT, GameStatus.GetGems());
    }

    [Fact]
    public void AnAchievementShowsItsMessageMarksNewsAndPaysItsPrizeOnce()
    {
        Play.Open("MenuScene");
        // Rating unlocks RATE_US: its message window shows the description, and both the news
        // button and the New mark on the achievements button appear.
        string report = Play.Run("click Gui/Canvas/btnRate");
        Assert.Contains("AchivementMessage/DescriptionText: Rate our app, it will only take one minute.", report);
        Assert.True(Play.Shown("Gui/Canvas/btnNewAchivements"));
        Assert.True(Play.Shown("Gui/Canvas/btnAchivements/New"));

        Play.Run("click AchivementMessage/Canvas/Window/btnClose");
        Assert.Null(Game.Find("AchivementMessage"));
        report = Play.Run("click Gui/Canvas/btnAchivements");
        // Every AchivementType value has an entry under the window, named after the enum value.
        foreach (AchivementType type in System.Enum.GetValues(typeof(AchivementType)))
            Assert.NotNull(Play.Get<Achivement>("Achivements/Canvas/Window/" + type));
        Assert.Contains("RATE_US/TargetText: Rate our app, it will only take one minute.", report);
        Assert.True(Play.Shown("Achivements/Canvas/Window/RATE_US/Success"));
        // USE_BRUSH is not achieved, so its prize button stays disabled.
        Assert.False(Play.Get<Button>("Achivements/Canvas/Window/USE_BRUSH/Bonus").interactable);

        // Two clicks still pay once: the gems go from 0 to 25, and the button then turns off.
        Play.Run("click Achivements/Canvas/Window/RATE_US/Bonus");
        Play.Run("click Achivements/Canvas/Window/RATE_US/Bonus");
        Assert.Equal(25, GameStatus.GetGems());
        Assert.False(Play.Get<Button>("Achivements/Canvas/Window/RATE_US/Bonus").interactable);
    }

    [Fact]
    public void SpellsActOnTheLevelAndTakeACharge()
    {
        Play.Open("LevelScene");
        // cells[x, y] matches rows[y][x]. That gives five tiles: a 1 at (0,0), 0s at (1,2) and
        // (3,2), a 2 at (2,2) and a 1 at (2,3). The hammer takes the 1 at (2,3), leaving 4. The
        // brush on (2,2) makes three in a row, leaving only the tile at (0,0).
        Cell[,] cells = Play.Board("1....", ".....", ".020.", "..1..");
        GameStatus.SetHammerSpell(1);
        GameStatus.SetBrushSpell(1);

        Play.Run("click Gui/Canvas/btnHammer");
        // A tile has no fixed path, so it is clicked directly; Settle then runs the frames until
        // the spell has acted.
        Engine.Click(cells[2, 3].gameObject);
        Game.Settle();
        Assert.Null(World.area[2, 3]);
        Assert.Equal(0, GameStatus.GetHammerSpell());

        // The brush paints the two neighbours, which then match with the tile.
        Play.Run("click Gui/Canvas/btnBrush");
        Engine.Click(cells[2, 2].gameObject);
        Game.Settle();
        Assert.Equal(1, Play.Tiles());
        Assert.Equal(0, GameStatus.GetBrushSpell());

        // With no charge the spells window opens.
        Play.Run("click Gui/Canvas/btnBrush");
        Assert.NotNull(Game.Find("Spells"));
        Assert.True(World.spell == null);
    }

    [Fact]
    public void MixRecoloursTheLaunchersFirstTilesByItsLevel()
    {
        Play.Open("LevelScene");
        GameStatus.SetMixSpell(1);
        // The queues and their colours are recorded before the mix, so each tile can be compared
        // afterwards.
        Cell[][] queues = World.colectors.Values.Select(Play.Queue).ToArray();
        int[][] colors = queues.Select(q => q.Select(c => c.cellColor).ToArray()).ToArray();

        Play.Run("click Gui/Canvas/btnMix");
        Assert.Equal(0, GameStatus.GetMixSpell());
        // At mix level 1 only the front tiles may change: at least one front colour must differ,
        // and every second tile must keep its colour.
        Assert.Contains(Enumerable.Range(0, queues.Length), i => queues[i][0].cellColor != colors[i][0]);
        Assert.All(Enumerable.Range(0, queues.Length), i => Assert.Equal(colors[i][1], queues[i][1].cellColor));
    }
}
