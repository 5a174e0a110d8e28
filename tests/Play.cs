using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static: one scene, one PlayerPrefs.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Opens the start's scenes afresh and sets out level boards for the tests.
/// </summary>
static class Play
{
    public static string Open(string scene, int level = 0)
    {
        PlayerPrefs.DeleteAll();
        UnityEngine.Purchasing.UnityPurchasing.PayForTest = false;
        BtnAchivements.HaveNew = false;
        MapLevels.CurrentWorld = MapLevels.CurrentPage = 0;
        World.CurrentLevel = level;
        World.IsWin = false;
        Engine.SceneBuilder = Scenes.Build;
        Engine.Load(scene);
        Game.Settle();
        return Game.Report();
    }

    public static string Run(string command) { return Game.Run(command); }

    public static T Get<T>(string path) where T : Component
    {
        GameObject go = Game.Find(path);
        return go == null ? null : go.GetComponent<T>();
    }

    public static bool Shown(string path)
    {
        GameObject go = Game.Find(path);
        return go != null && go.activeInHierarchy;
    }

    /// <summary>
    /// Empties the level's board and sets out rows[y][x]: '.' nothing, a digit a tile of that
    /// colour, 'S' a stone, 'B' a boss place. The level checks them from the next frame on.
    /// </summary>
    public static Cell[,] Board(params string[] rows)
    {
        World world = Get<World>("World");
        foreach (GameObject tile in World.area)
            if (tile != null) Object.Destroy(tile);
        System.Array.Clear(World.area, 0, World.area.Length);
        Cell[,] cells = new Cell[(int)World.WorldSize.x, (int)World.WorldSize.y];
        for (int y = 0; y < rows.Length; y++)
            for (int x = 0; x < rows[y].Length; x++)
            {
                char c = rows[y][x];
                if (c == '.') continue;
                GameObject tile = Object.Instantiate(world.cellPrefab);
                tile.transform.SetParent(World.levelArea.transform, false);
                Cell cell = tile.GetComponent<Cell>();
                cell.Initialize(Vector2.zero, null, GameUtils.GetAreaPosition(x, y), char.IsDigit(c) ? c - '0' : 0, c == 'S', c == 'B');
                cell.bonusType = BonusType.None;
                cell.areaLocation = new Vector2(x, y);
                World.area[x, y] = tile;
                cells[x, y] = cell;
            }
        return cells;
    }

    /// <summary>
    /// Gives the launcher on square (x, y) a plain front tile of that colour, clicks it and lets
    /// the frames settle.
    /// </summary>
    public static Cell Fire(int x, int y, int color, bool settle = true)
    {
        Cell front = Queue(World.colectors[new Vector2(x, y)])[0];
        front.SetColor(color);
        front.isUltimate = false;
        front.bonusType = BonusType.None;
        Engine.Click(front.gameObject);
        if (settle) Game.Settle();
        return front;
    }

    /// <summary>
    /// The launcher's tiles, front first (the front one is drawn nearest).
    /// </summary>
    public static Cell[] Queue(Collector launcher)
    {
        return Engine.All().Select(go => go.GetComponent<Cell>()).Where(c => c != null && c.collector == launcher)
            .OrderBy(c => c.transform.position.z).ToArray();
    }

    public static int Tiles()
    {
        return World.area.Cast<GameObject>().Count(tile => tile != null);
    }
}
