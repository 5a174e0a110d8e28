using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The level scene's board and state. Start sets out level CurrentLevel; Update matches the tiles
/// at rest, brings the Kong hand and ends the level.
/// </summary>
public class World : MonoBehaviour {
	public GameObject cellPrefab;
	public GameObject networkPrefab;
	public GameObject collectorPrefab;
	public KongHand kongHand;

	public static GameObject[,] network;
	public static GameObject[,] area;
	public static Vector2 WorldSize;
	public static Dictionary<Vector2, Collector> colectors;
	public static GameObject levelArea;
	public static GameObject spell;
	public static int colors;
	public static int scores;
	public static int kongFill;
	public static int combos;
	public static int shots;
	public static int star1shots;
	public static int star2shots;
	public static int star3shots;
	public static int stars;
	public static int CurrentLevel;
	public static bool IsWin;

	private static Vector2[] sides = { new Vector2 (1, 0), new Vector2 (-1, 0), new Vector2 (0, 1), new Vector2 (0, -1) };

	/// <summary>
	/// The board as the last check saw it: a group is hit only when one of its tiles arrived or was
	/// recoloured since.
	/// </summary>
	private GameObject[,] checkedCells;
	private int[,] checkedColors;

	private DateTime lastMatch = DateTime.MinValue;
	private int countedShots;
	private int shotRemoved;
	private bool ended;

	/// <summary>
	/// The level's data comes from its id alone: bigger boards later in a world, more colours in
	/// later worlds, and stones, chains, ice and boss places from the 5th, 10th, 20th and 30th level
	/// of a world on.
	/// </summary>
	void Start () {
		scores = shots = combos = kongFill = stars = 0;
		IsWin = false;
		spell = null;

		System.Random random = new System.Random (CurrentLevel);
		int local = CurrentLevel % Constants.TOTAL_LEVELS;
		int size = Math.Min (8, 5 + local / 20);
		colors = Math.Min (cellPrefab.GetComponent<Cell> ().cellPresets.Count, 3 + CurrentLevel / Constants.TOTAL_LEVELS);

		WorldSize = new Vector2 (size, size);
		area = new GameObject[size, size];
		network = new GameObject[size, size];
		checkedCells = new GameObject[size, size];
		checkedColors = new int[size, size];
		colectors = new Dictionary<Vector2, Collector> ();
		levelArea = new GameObject ("LevelArea");
		levelArea.transform.SetParent (transform, false);

		for (int x = 0; x < size; x++) {
			for (int y = 0; y < size; y++) {
				network [x, y] = Instantiate (networkPrefab, GameUtils.GetAreaPosition (x, y), new Quaternion ());
				network [x, y].transform.SetParent (levelArea.transform);
			}
		}

		// A launcher faces in from just outside each end of every row and column.
		for (int i = 0; i < size; i++) {
			AddCollector (new Vector2 (i, -1), new Vector2 (0, 1));
			AddCollector (new Vector2 (i, size), new Vector2 (0, -1));
			AddCollector (new Vector2 (-1, i), new Vector2 (1, 0));
			AddCollector (new Vector2 (size, i), new Vector2 (-1, 0));
		}

		// Tiles stand inside the outer ring, which stays free for the shots.
		int toClear = 0;
		for (int y = 1; y < size - 1; y++) {
			for (int x = 1; x < size - 1; x++) {
				int kind = random.Next (100);
				if (kind < 40) {
					continue;
				}
				bool stoun = local >= 5 && kind < 46;
				bool boss = local >= 30 && kind >= 46 && kind < 48;
				if (stoun || boss) {
					PutCell (x, y, 0, stoun, boss).Level = boss ? 3 : 1;
					continue;
				}

				// No group of three of a colour stands at the start.
				int color = random.Next (colors);
				while (Group (x, y, color).Count >= 3) {
					color = (color + 1) % colors;
				}
				Cell cell = PutCell (x, y, color, false, false);
				cell.Level = local >= 10 && random.Next (100) < 20 ? 2 + random.Next (2) : 1;
				cell.Iced = local >= 20 && random.Next (100) < 15;
				toClear += cell.Level;
			}
		}

		star3shots = toClear;
		star2shots = toClear + toClear / 2 + 1;
		star1shots = toClear * 2 + 2;
	}

	private Cell PutCell (int x, int y, int color, bool stoun, bool boss) {
		GameObject tile = Instantiate (cellPrefab);
		tile.transform.SetParent (levelArea.transform, false);
		Cell cell = tile.GetComponent<Cell> ();
		cell.Initialize (Vector2.zero, null, GameUtils.GetAreaPosition (x, y), color, stoun, boss);
		cell.areaLocation = new Vector2 (x, y);
		area [x, y] = tile;
		return cell;
	}

	private void AddCollector (Vector2 point, Vector2 direction) {
		GameObject launcher = Instantiate (collectorPrefab, GameUtils.GetAreaPosition ((int)point.x, (int)point.y), new Quaternion ());
		launcher.transform.SetParent (levelArea.transform);
		Collector collector = launcher.GetComponent<Collector> ();
		collector.Initialize (direction, cellPrefab, point);
		colectors [point] = collector;
	}

	void Update () {
		if (ended) {
			return;
		}

		if (countedShots != shots) {
			countedShots = shots;
			shotRemoved = 0;
		}

		if (combos > 0 && (DateTime.Now - lastMatch).TotalMilliseconds >= Constants.COMBO_TIME_MLS) {
			combos = 0;
		}

		int kongPrice = KongPrice ();
		if (kongFill >= kongPrice) {
			kongFill -= kongPrice;
			kongHand.Activate ();
		}

		foreach (GameObject tile in area) {
			if (tile != null && tile.GetComponent<Cell> ().IsMoved) {
				return;
			}
		}

		if (!Match ()) {
			CheckEnd ();
		}
	}

	/// <summary>
	/// Tier 0, nothing bought, takes tier 1's price.
	/// </summary>
	private int KongPrice () {
		switch (GameStatus.GetKongPriceLevel ()) {
		case 2:
			return Constants.KONG_LVL2_PRICE;
		case 3:
			return Constants.KONG_LVL3_PRICE;
		case 4:
			return Constants.KONG_LVL4_PRICE;
		default:
			return Constants.KONG_LVL1_PRICE;
		}
	}

	private Cell CellAt (Vector2 p) {
		if (p.x < 0 || p.y < 0 || p.x >= WorldSize.x || p.y >= WorldSize.y || area [(int)p.x, (int)p.y] == null) {
			return null;
		}
		return area [(int)p.x, (int)p.y].GetComponent<Cell> ();
	}

	private static bool Matchable (Cell cell) {
		return !cell.isStoun && !cell.isBossPlace && !cell.isUltimate;
	}

	/// <summary>
	/// Square (x, y) and the matchable tiles of that colour joined to it orthogonally.
	/// </summary>
	private List<Vector2> Group (int x, int y, int color) {
		List<Vector2> group = new List<Vector2> { new Vector2 (x, y) };
		for (int i = 0; i < group.Count; i++) {
			foreach (Vector2 side in sides) {
				Vector2 p = group [i] + side;
				Cell cell = CellAt (p);
				if (cell != null && Matchable (cell) && cell.cellColor == color && !group.Contains (p)) {
					group.Add (p);
				}
			}
		}
		return group;
	}

	/// <summary>
	/// Each group of three or more that changed since the last check loses a level per tile, and a
	/// boss place beside it loses one too.
	/// </summary>
	private bool Match () {
		List<Cell> hits = new List<Cell> ();
		List<Cell> bosses = new List<Cell> ();
		bool[,] seen = new bool[(int)WorldSize.x, (int)WorldSize.y];

		for (int x = 0; x < WorldSize.x; x++) {
			for (int y = 0; y < WorldSize.y; y++) {
				Cell cell = CellAt (new Vector2 (x, y));
				if (seen [x, y] || cell == null || !Matchable (cell)) {
					continue;
				}
				List<Vector2> group = Group (x, y, cell.cellColor);
				bool changed = false;
				foreach (Vector2 p in group) {
					seen [(int)p.x, (int)p.y] = true;
					changed |= checkedCells [(int)p.x, (int)p.y] != area [(int)p.x, (int)p.y] || checkedColors [(int)p.x, (int)p.y] != CellAt (p).cellColor;
				}
				if (group.Count >= 3 && changed) {
					foreach (Vector2 p in group) {
						hits.Add (CellAt (p));
						foreach (Vector2 side in sides) {
							Cell boss = CellAt (p + side);
							if (boss != null && boss.isBossPlace && !bosses.Contains (boss)) {
								bosses.Add (boss);
							}
						}
					}
				}
			}
		}

		for (int x = 0; x < WorldSize.x; x++) {
			for (int y = 0; y < WorldSize.y; y++) {
				checkedCells [x, y] = area [x, y];
				checkedColors [x, y] = area [x, y] != null ? area [x, y].GetComponent<Cell> ().cellColor : -1;
			}
		}

		if (hits.Count == 0) {
			return false;
		}

		combos = (DateTime.Now - lastMatch).TotalMilliseconds < Constants.COMBO_TIME_MLS ? combos + 1 : 0;
		lastMatch = DateTime.Now;
		if (combos >= 3) {
			Achivement.Complete (AchivementType.MAKE_COMBO_4);
		}

		foreach (Cell cell in hits) {
			cell.Level -= 1;
			if (cell.Level == 0) {
				shotRemoved++;
			}
		}
		foreach (Cell boss in bosses) {
			boss.Level -= 1;
			if (boss.Level == 0) {
				Achivement.Complete (AchivementType.DESTROY_BOSS);
			}
		}
		if (shotRemoved >= 10) {
			Achivement.Complete (AchivementType.REMOVE_10_STOUNS);
		}
		return true;
	}

	/// <summary>
	/// Won when only stones are left; lost when the shots reached star1shots and other tiles are
	/// left.
	/// </summary>
	private void CheckEnd () {
		bool left = false;
		foreach (GameObject tile in area) {
			if (tile != null && !tile.GetComponent<Cell> ().isStoun) {
				left = true;
			}
		}

		ButtonEvents events = GameObject.Find ("Gui").transform.FindChild ("ButtonEvents").GetComponent<ButtonEvents> ();
		if (!left) {
			ended = IsWin = true;
			stars = shots <= star3shots ? 3 : shots <= star2shots ? 2 : 1;
			LevelInfo.SaveLevelStatus (new LevelInfo { stars = stars, scores = scores }, CurrentLevel);

			AchivementType type;
			if (Enum.TryParse ("CLEAR_LEVEL_" + (CurrentLevel + 1), out type)) {
				Achivement.Complete (type);
			}
			// Winning a world's last level opens the next world.
			if (CurrentLevel % Constants.TOTAL_LEVELS == Constants.TOTAL_LEVELS - 1 && Enum.TryParse ("OPEN_WORLD_" + (CurrentLevel / Constants.TOTAL_LEVELS + 2), out type)) {
				Achivement.Complete (type);
			}
			if (scores >= 1000) {
				Achivement.Complete (AchivementType.GET_1000_COINS);
			}
			if (scores >= 3000) {
				Achivement.Complete (AchivementType.GET_3000_COINS);
			}
			if (scores >= 10000) {
				Achivement.Complete (AchivementType.GET_10000_COINS);
			}
			events.Open (events.victoryPrefab);
		} else if (shots >= star1shots) {
			ended = true;
			events.Open (events.losePrefab);
		}
	}

	/// <summary>
	/// Shows the bonus just won in the level's Gui; nothing for None.
	/// </summary>
	public void ShowPlusBonus (BonusType bonusType) {
		if (bonusType != BonusType.None) {
			Transform bonus = GameObject.Find ("Gui").transform.FindChild ("Canvas").FindChild ("PlusBonus");
			bonus.gameObject.SetActive (true);
			bonus.GetComponent<Text> ().text = "+1 " + bonusType;
			bonus.GetComponent<Animation> ().Play ();
		}
	}
}
