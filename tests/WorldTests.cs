/*
 * Plays out level rules on hand-made boards. Each test opens LevelScene, lays tiles with
 * Play.Board and fires with Play.Fire from a launcher keyed by the square just outside the board.
 * For example, (-1, 2) fires along row 2 and (2, -1) fires down column 2. The tests then check
 * World.area, the score and star counters, the saved level status, the achievement keys and the
 * windows shown. World's counters are static, so a test may preset them (shots, star limits,
 * kongFill) before it fires.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;

public class WorldTests
{
    [Fact]
    public void AShotStopsAtTheFirstTileAndATrioIsRemovedWithCoins()
    {
        Play.Open("LevelScene");
        Play.Board("1....", "..0..", "..0..");
        // The shot is fired without settling, and frames are stepped by hand, up to 500. This lets
        // the report be read while the score popups still show. The shot stops at (1,2) next to
        // (2,2), and with (2,1) that makes three 0s: three popups of +10.
        Play.Fire(-1, 2, 0, false);
        for (int i = 0; i < 500 && Play.Tiles() > 1; i++)
        {
            Engine.Frame();
            Thread.Sleep(5);
        }
        Assert.Equal(3, Game.Report().Split('\n').Count(l => l.EndsWith("PopupScores: +10")));

        // The score popups go when their clip ends.
        Game.Settle();
        string report = Game.Report();
        Assert.Equal(1, Play.Tiles());
        Assert.Contains("ShotsBg/Shots: 1", report);
        // Three tiles at 10 each give 30 coins, from one shot.
        Assert.Contains("Informer/CoinsText: 30", report);
        Assert.DoesNotContain("PopupScores", report);
    }

    [Fact]
    public void AShotThatMeetsNothingGoesIntoTheFarLauncher()
    {
        Play.Open("LevelScene");
        Cell[,] cells = Play.Board("....1", ".....", "...0.");
        // The shot flies along row 2 toward the 0 at (3,2). Setting that tile's level to 0
        // mid-flight empties the path, so the shot is expected to join the launcher at (5,2) and
        // face back, (-1, 0).
        Cell shot = Play.Fire(-1, 2, 2, false);
        cells[3, 2].Level = 0;
        Game.Settle();
        Assert.True(shot.collector == World.colectors[new Vector2(5, 2)]);
        Assert.Equal(new Vector2(-1, 0), shot.direction);
        Assert.Equal(1, Play.Tiles());
    }

    [Fact]
    public void ChainsFallOnePerMatchAndAnUnchangedGroupIsNotHitAgain()
    {
        Play.Open("LevelScene");
        Cell[,] cells = Play.Board("4....", ".....", ".000.");
        // Three 0s in a row already match with no shot fired. Each match drops every chained tile
        // one level, taking 3,2,2 to 2,1,1.
        cells[1, 2].Level = 3;
        cells[2, 2].Level = 2;
        cells[3, 2].Level = 2;
        Game.Settle();
        Assert.Equal(new[] { 2, 1, 1 }, new[] { cells[1, 2].Level, cells[2, 2].Level, cells[3, 2].Level });
        // At level 2 only chain1 is shown.
        Assert.True(cells[1, 2].transform.Find("Chain").Find("chain1").gameObject.activeSelf);
        Assert.False(cells[1, 2].transform.Find("Chain").Find("chain2").gameObject.activeSelf);
        // After 20 more frames the unchanged group is still 4 tiles, so it was not matched again.
        Play.Run("wait 20");
        Assert.Equal(4, Play.Tiles());

        // The shot joins the group; the two level-1 tiles and the shot go, and (1,2) drops to
        // level 1, leaving it and the corner tile.
        Play.Fire(-1, 2, 0);
        Assert.Equal(2, Play.Tiles());
        Assert.Equal(1, cells[1, 2].Level);
    }

    [Fact]
    public void IceThawsOnTheFirstHit()
    {
        Play.Open("LevelScene");
        Cell[,] cells = Play.Board("1....", ".....", ".00..");
        // The ice takes the first hit, so the three 0s do not clear: the tile stays in place at
        // level 1.
        cells[1, 2].Iced = true;
        Play.Fire(-1, 2, 0);
        Assert.False(cells[1, 2].Iced);
        Assert.True(World.area[1, 2] == cells[1, 2].gameObject);
        Assert.Equal(1, cells[1, 2].Level);
    }

    [Fact]
    public void AWinShowsVictoryWithTheStarsSavesThemAndOpensTheNextLevel()
    {
        Play.Open("LevelScene");
        // The stone at (0,0) is expected not to hold up the win. One shot clears the two 0s with
        // the shot's own tile, giving 3 stars under star3shots = 1 and 30 points saved for level
        // 0.
        Play.Board("S....", ".....", ".00..");
        World.star3shots = 1;
        World.star2shots = 2;
        World.star1shots = 3;
        Play.Fire(-1, 2, 0);
        Assert.True(World.IsWin);
        Assert.Equal(3, World.stars);
        Assert.True(Play.Shown("Victory/Canvas/Window/Stars/Star3/Full"));
        Assert.Equal(3, LevelInfo.LoadLevelStatus(0).stars);
        Assert.Equal(30, LevelInfo.LoadLevelStatus(0).scores);
        Assert.True(PlayerPrefs.HasKey(Achivement.GetKey(AchivementType.CLEAR_LEVEL_1)));

        // Sharing calls Application.OpenURL, which prints the address. The console is captured to
        // read it and restored in finally.
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try { Play.Run("click Victory/Canvas/Window/btnShare"); }
        finally { Console.SetOut(console); }
        Assert.Contains(Uri.EscapeDataString("level 1 with 3 stars"), printed.ToString());

        Play.Run("click Victory/Canvas/Window/btnNext");
        // The map's level with id 1 must be enabled after the win.
        MapLevel next = Engine.All().Select(go => go.GetComponent<MapLevel>()).First(l => l != null && l.id == 1);
        Assert.True(next.isEnabled);
    }

    [Fact]
    public void StarsFollowTheShots()
    {
        foreach (int stars in new[] { 2, 1 })
        {
            Play.Open("LevelScene");
            Play.Board("....", "....", ".00.");
            World.star3shots = 1;
            World.star2shots = 2;
            World.star1shots = 9;
            // The preset shots plus the one fired give the total. For 2 stars that is 1 + 1 = 2,
            // which meets star2shots. For 1 star it is 2 + 1 = 3, which is under star1shots = 9.
            World.shots = 3 - stars;
            Play.Fire(-1, 2, 0);
            Assert.Equal(stars, World.stars);
            Assert.Equal(stars > 1, Play.Shown("Victory/Canvas/Window/Stars/Star2/Full"));
            Assert.False(Play.Shown("Victory/Canvas/Window/Stars/Star3/Full"));
            Assert.Equal(stars, LevelInfo.LoadLevelStatus(0).stars);
        }
    }

    [Fact]
    public void WinningAWorldsLastLevelOpensTheNextWorld()
    {
        // Starts on the last level of world 1, so winning it records OPEN_WORLD_2.
        Play.Open("LevelScene", Constants.TOTAL_LEVELS - 1);
        Play.Board("....", "....", ".00.");
        Play.Fire(-1, 2, 0);
        Assert.True(PlayerPrefs.HasKey(Achivement.GetKey(AchivementType.OPEN_WORLD_2)));

        MapLevels.CurrentWorld = 1;
        string report = Play.Run("call Gui/ButtonEvents GotoMenuClick");
        Assert.Contains("WorldPreview/Title: World 2", report);
        Assert.False(Play.Shown("WorldChange/WorldPreview/Locked"));
    }

    [Fact]
    public void RunningOutOfShotsShowsLose()
    {
        Play.Open("LevelScene");
        Play.Board(".....", ".....", "..0..");
        World.star1shots = 2;
        // A colour-1 shot onto the lone 0 matches nothing; one shot of the two allowed by
        // star1shots is still left, so no Lose window yet.
        Play.Fire(-1, 2, 1);
        Assert.Equal(1, World.area[1, 2].GetComponent<Cell>().cellColor);
        Assert.Null(Game.Find("Lose"));

        // The second shot, down column 2, uses the last allowed shot.
        Play.Fire(2, -1, 1);
        Assert.NotNull(Game.Find("Lose"));
        Assert.False(World.IsWin);

        // The window's Restart button plays the level again, rather than the press closing it.
        Assert.StartsWith("== LevelScene", Play.Run("click Lose/Canvas/Window/btnRestart"));
        Assert.Null(Game.Find("Lose"));
    }

    [Fact]
    public void TheKongHandStrikesWhenItsFillIsReached()
    {
        Play.Open("LevelScene");
        Play.Board(".....", ".....", ".0.1.");
        World.kongFill = Constants.KONG_LVL2_PRICE;
        // With the fill at the level-2 price but the price level not yet raised, 5 frames pass
        // with both tiles kept.
        Play.Run("wait 5");
        Assert.Equal(2, Play.Tiles());

        GameStatus.SetKongPriceLevel(2);
        Play.Run("wait 5");
        // Once the price level is 2 the strike clears both tiles; the fill is then expected to be
        // 2 × CELL_LEVEL_PRICE.
        Assert.Equal(0, Play.Tiles());
        Assert.Equal(2 * Constants.CELL_LEVEL_PRICE, World.kongFill);
    }

    [Fact]
    public void QuickMatchesMakeCombosThatPayMore()
    {
        Play.Open("LevelScene");
        Play.Board(".....", ".....", ".00..", ".11..", "2....");
        Play.Fire(-1, 2, 0);
        Play.Fire(-1, 3, 1);
        Assert.Equal(1, World.combos);
        // Each trio pays 30, but the second, made while the combo count is 1, pays 33.
        Assert.Equal(30 + 33, World.scores);
    }

    [Fact]
    public void OneBigShotAndAFallenBossEarnTheirAchievements()
    {
        Play.Open("LevelScene");
        // The shot at (0,2) joins four 0s in row 1, four in row 2 and one at (1,3), so one shot
        // removes ten tiles. The boss place at (2,3) goes with them.
        Play.Board(".....", ".0000", ".0000", ".0B..", "1....");
        Play.Fire(-1, 2, 0);
        Assert.True(World.area[2, 3] == null);
        Assert.True(PlayerPrefs.HasKey(Achivement.GetKey(AchivementType.REMOVE_10_STOUNS)));
        Assert.True(PlayerPrefs.HasKey(Achivement.GetKey(AchivementType.DESTROY_BOSS)));
    }

    [Fact]
    public void ALevelIsSetOutFromItsId()
    {
        // Level 46 has a 7 × 7 board with a launcher at each end of every row and column, 4 × 7.
        // star3shots equals the sum of the levels of every tile that is not a stone.
        Play.Open("LevelScene", 46);
        string[] layout = Layout();
        Cell[] cells = World.area.Cast<GameObject>().Where(t => t != null).Select(t => t.GetComponent<Cell>()).ToArray();
        Assert.Equal(new Vector2(7, 7), World.WorldSize);
        Assert.Equal(4 * 7, World.colectors.Count);
        Assert.Contains(cells, c => c.isStoun && !c.isBossPlace);
        Assert.Contains(cells, c => c.isBossPlace);
        Assert.Contains(cells, c => c.Level > 1 && !c.isBossPlace);
        Assert.Contains(cells, c => c.Iced);
        Assert.True(World.star3shots < World.star2shots && World.star2shots < World.star1shots);
        Assert.Equal(cells.Where(c => !c.isStoun).Sum(c => c.Level), World.star3shots);

        // Opening the same id again must give the same layout.
        Play.Open("LevelScene", 46);
        Assert.Equal(layout, Layout());
        Play.Open("LevelScene", 346);
        Assert.Equal(6, World.colors);
    }

    static string[] Layout()
    {
        // Flattens World.area in the array's own order, each square as "." or the tile's name
        // followed by its level.
        return World.area.Cast<GameObject>().Select(t => t == null ? "." : t.name + t.GetComponent<Cell>().Level).ToArray();
    }
}
