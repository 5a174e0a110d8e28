/// <summary>
/// Numbers each achievement the game can complete, covering opened worlds, coin totals, cleared
/// levels, spell and tool use, purchases and rating, with every value set explicitly.
/// </summary>
public enum AchivementType {
	OPEN_WORLD_6 = 0,
	GET_1000_COINS = 1,
	REMOVE_10_STOUNS = 2,
	MAKE_COMBO_4 = 3,
	CLEAR_LEVEL_1 = 4,
	MAKE_PURCHASE = 5,
	RATE_US = 6,
	GET_3000_COINS = 7,
	GET_10000_COINS = 8,
	CLEAR_LEVEL_21 = 9,
	GET_FREE_GEMS = 10,
	UPGRADE_SPELL = 11,
	USE_HAMMER = 12,
	USE_BRUSH = 13,
	DESTROY_BOSS = 14,
	CLEAR_LEVEL_121 = 15,
	CLEAR_LEVEL_221 = 16,
	CLEAR_LEVEL_321 = 17,
	CLEAR_LEVEL_421 = 18,
	CLEAR_LEVEL_521 = 19,
	OPEN_WORLD_2 = 20,
	OPEN_WORLD_3 = 21,
	OPEN_WORLD_4 = 22,
	OPEN_WORLD_5 = 23,
}
