/// <summary>
/// Holds the leaderboard identifier string as a single constant outside any namespace.
/// </summary>
public static class GPGIds {

	public const string leaderboard_chaotica_rune_puzzle_2 = "YOUR_LEADERBOARD_ID";
	
}
