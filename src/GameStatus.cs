using System;
using UnityEngine;

/// <summary>
/// The player's saved state in PlayerPrefs: gems, spell charges and levels, Kong skill tiers, and
/// the sums of the saved level results.
/// </summary>
public static class GameStatus {
	public static int GetGems () { return PlayerPrefs.GetInt ("Gems"); }
	public static void SetGems (int value) { PlayerPrefs.SetInt ("Gems", value); }

	public static int GetBrushSpell () { return PlayerPrefs.GetInt ("BrushSpell"); }
	public static void SetBrushSpell (int value) { PlayerPrefs.SetInt ("BrushSpell", value); }
	public static int GetHammerSpell () { return PlayerPrefs.GetInt ("HammerSpell"); }
	public static void SetHammerSpell (int value) { PlayerPrefs.SetInt ("HammerSpell", value); }
	public static int GetMixSpell () { return PlayerPrefs.GetInt ("MixSpell"); }
	public static void SetMixSpell (int value) { PlayerPrefs.SetInt ("MixSpell", value); }

	// Spells start at level 1.
	public static int GetBrushSpellLevel () { return PlayerPrefs.GetInt ("BrushSpellLevel", 1); }
	public static void SetBrushSpellLevel (int value) { PlayerPrefs.SetInt ("BrushSpellLevel", value); }
	public static int GetHammerSpellLevel () { return PlayerPrefs.GetInt ("HammerSpellLevel", 1); }
	public static void SetHammerSpellLevel (int value) { PlayerPrefs.SetInt ("HammerSpellLevel", value); }
	public static int GetMixSpellLevel () { return PlayerPrefs.GetInt ("MixSpellLevel", 1); }
	public static void SetMixSpellLevel (int value) { PlayerPrefs.SetInt ("MixSpellLevel", value); }

	// Kong tiers start at 0, nothing bought.
	public static int GetKongPriceLevel () { return PlayerPrefs.GetInt ("KongPriceLevel"); }
	public static void SetKongPriceLevel (int value) { PlayerPrefs.SetInt ("KongPriceLevel", value); }
	public static int GetKongPowerLevel () { return PlayerPrefs.GetInt ("KongPowerLevel"); }
	public static void SetKongPowerLevel (int value) { PlayerPrefs.SetInt ("KongPowerLevel", value); }
	public static int GetKongAccuracyLevel () { return PlayerPrefs.GetInt ("KongAccuracyLevel"); }
	public static void SetKongAccuracyLevel (int value) { PlayerPrefs.SetInt ("KongAccuracyLevel", value); }

	public static void SetIsHideAds (bool value) { PlayerPrefs.SetInt ("IsHideAds", value ? 1 : 0); }

	public static int GetStars (int world) { return Sum (world, world + 1, info => info.stars); }
	public static int GetCoins (int world) { return Sum (world, world + 1, info => info.scores); }
	public static int GetTotalStars () { return Sum (0, Constants.TOTLAL_WORLDS, info => info.stars); }
	public static int GetTotalCoins () { return Sum (0, Constants.TOTLAL_WORLDS, info => info.scores); }

	/// <summary>
	/// Adds up the saved results of the levels of worlds first to last - 1; a level's global id is
	/// world * TOTAL_LEVELS + local.
	/// </summary>
	private static int Sum (int first, int last, Func<LevelInfo, int> value) {
		int sum = 0;
		for (int id = first * Constants.TOTAL_LEVELS; id < last * Constants.TOTAL_LEVELS; id++) {
			sum += value (LevelInfo.LoadLevelStatus (id));
		}
		return sum;
	}
}
