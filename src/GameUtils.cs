using System;
using UnityEngine;

public static class GameUtils {
	private static System.Random random = new System.Random ();

	/// <summary>
	/// A random int from min to max - 1.
	/// </summary>
	public static int GetRandom (int min, int max) {
		return random.Next (min, max);
	}

	/// <summary>
	/// The world position of board square (x, y): the board centred, squares CELL_SIZE apart. The
	/// squares just off the board, where the launchers sit, follow the same rule.
	/// </summary>
	public static Vector3 GetAreaPosition (int x, int y) {
		return new Vector3 (
			(x - (World.WorldSize.x - 1) / 2f) * Constants.CELL_SIZE.x,
			(y - (World.WorldSize.y - 1) / 2f) * Constants.CELL_SIZE.y,
			0
		);
	}
}
