using UnityEngine;

public static class Constants {
	public const int TOTLAL_WORLDS = 6;
	public const int TOTAL_LEVELS = 100;
	// 20 levels a page, 5 pages a world.
	public const int LEVELS_ROWS = 5;
	public const int LEVELS_COLUMNS = 4;

	public static readonly Vector2 CELL_SIZE = new Vector2 (0.7f, 0.7f);
	// World units a moving tile covers in a frame.
	public const float CELL_SPEED = 0.1f;
	public const float ICE_TIME_SEC = 10f;
	public const float CHECK_TIMESLEEP_MLS = 100f;
	// Matches less than this apart count as a combo.
	public const float COMBO_TIME_MLS = 3000f;

	public const int CELL_LEVEL_PRICE = 10;
	public const int COINS_TO_GEMS = 100;
	public const int FREE_GEMS_COUNT = 5;

	public const int SHOP_GEMS_1_COUNT = 50;
	public const int SHOP_GEMS_2_COUNT = 300;
	public const int SHOP_GEMS_3_COUNT = 1000;
	public const int SHOP_GEMS_4_COUNT = 5000;
	public const float SHOP_GEMS_1_PRICE = 0.99f;
	public const float SHOP_GEMS_2_PRICE = 4.99f;
	public const float SHOP_GEMS_3_PRICE = 14.99f;
	public const float SHOP_GEMS_4_PRICE = 49.99f;

	public const int BRUSH_SPELL_PRICE = 10;
	public const int HAMMER_SPELL_PRICE = 15;
	public const int MIX_SPELL_PRICE = 20;

	public const int MAX_UPGRADE_LEVEL = 3;
	public const int BRUSH_LEVEL_PRICE = 100;
	public const int HAMMER_LEVEL_PRICE = 150;
	public const int MIX_LEVEL_PRICE = 200;

	// The Kong fill (coins won in the level) that brings the hand, by price tier. It falls with the
	// tier, so each tier bought brings the hand sooner.
	public const int KONG_LVL1_PRICE = 400;
	public const int KONG_LVL2_PRICE = 300;
	public const int KONG_LVL3_PRICE = 200;
	public const int KONG_LVL4_PRICE = 100;
	// Tiles the hand hits, by accuracy tier.
	public const int KONG_LVL1_ACCURACY = 2;
	public const int KONG_LVL2_ACCURACY = 3;
	public const int KONG_LVL3_ACCURACY = 4;
	public const int KONG_LVL4_ACCURACY = 5;

	public const int KONG_LVL1_PRICE_GEMS = 50;
	public const int KONG_LVL2_PRICE_GEMS = 100;
	public const int KONG_LVL3_PRICE_GEMS = 200;
	public const int KONG_LVL4_PRICE_GEMS = 400;
	public const int KONG_LVL1_POWER_GEMS = 50;
	public const int KONG_LVL2_POWER_GEMS = 100;
	public const int KONG_LVL3_POWER_GEMS = 200;
	public const int KONG_LVL4_POWER_GEMS = 400;
	public const int KONG_LVL1_ACCURACY_GEMS = 50;
	public const int KONG_LVL2_ACCURACY_GEMS = 100;
	public const int KONG_LVL3_ACCURACY_GEMS = 200;
	public const int KONG_LVL4_ACCURACY_GEMS = 400;
}
