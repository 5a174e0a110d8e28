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

	/// <summary>
	/// The saved stars of the world's levels, global ids world * TOTAL_LEVELS + local.
	/// </summary>
	public static int GetStars (int world) {
		int stars = 0;
		for (int i = 0; i < Constants.TOTAL_LEVELS; i++) {
			stars += LevelInfo.LoadLevelStatus (world * Constants.TOTAL_LEVELS + i).stars;
		}
		return stars;
	}

	public static int GetCoins (int world) {
		int coins = 0;
		for (int i = 0; i < Constants.TOTAL_LEVELS; i++) {
			coins += LevelInfo.LoadLevelStatus (world * Constants.TOTAL_LEVELS + i).scores;
		}
		return coins;
	}

	public static int GetTotalStars () {
		int stars = 0;
		for (int world = 0; world < Constants.TOTLAL_WORLDS; world++) {
			stars += GetStars (world);
		}
		return stars;
	}

	public static int GetTotalCoins () {
		int coins = 0;
		for (int world = 0; world < Constants.TOTLAL_WORLDS; world++) {
			coins += GetCoins (world);
		}
		return coins;
	}
}
