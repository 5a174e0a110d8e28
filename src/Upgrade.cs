/*
 * Shows three spell upgrade cards (brush, hammer and mix), each priced at a per-spell constant
 * times the next level. Start caches the window, the gem counter and the three cards. Update
 * rewrites the gem count every frame but rebuilds a card's title, description, price and buy
 * controls only when GameStatus reports a level different from the cached one. The Upgrade methods
 * charge gems, raise the stored level by one and complete the UPGRADE_SPELL achievement, leaving
 * the card refresh to the next Update.
 */
using UnityEngine;
using UnityEngine.UI;

public class Upgrade : MonoBehaviour {

	Transform window;
	Text gemsCountText;
	Transform brushUpgrade;
	Transform hammerUpgrade;
	Transform mixUpgrade;


	/// <summary>
	/// The -1 start makes every card refresh on the first Update unless the stored level is itself
	/// -1.
	/// </summary>
	int tmpBrushLevel = -1;
	int tmpHammerLevel = -1;
	int tmpMixLevel = -1;

	void Start () {
		window = transform.FindChild ("Canvas").FindChild ("Window");
		gemsCountText = window.FindChild("GemsAdd").FindChild("GemsCountText").GetComponent<Text>();
		brushUpgrade = window.FindChild ("UpgradeBrush");
		hammerUpgrade = window.FindChild ("UpgradeHammer");
		mixUpgrade = window.FindChild ("UpgradeMix");

	}

	void Update () {

		gemsCountText.text = "x" + GameStatus.GetGems();

		if (tmpBrushLevel != GameStatus.GetBrushSpellLevel()) {

			tmpBrushLevel = GameStatus.GetBrushSpellLevel();
			// The card describes the next level to buy, one above the stored level.
			int	level = tmpBrushLevel + 1;

			// The title reads MAX once the next level reaches MAX_UPGRADE_LEVEL, but the buy
			// controls below stay visible until it exceeds it, so at exactly the maximum both
			// show.
			brushUpgrade.FindChild ("TitleText").GetComponent<Text>().text = string.Format("Brush Spell. Level {0}", level >= Constants.MAX_UPGRADE_LEVEL? "MAX" : "" + level);

			// Only level 2 has its own text; every other level, including 1, shows the max level
			// description.
			switch (level)
			{
			case 2:	brushUpgrade.FindChild ("DescriptionText").GetComponent<Text>().text = "The brush of the second level recolours 4 nearby standing stones."; break;
			default:	brushUpgrade.FindChild ("DescriptionText").GetComponent<Text>().text = "The brush of the max level recolours all nearby standing stones."; break;
			}


			// The price grows linearly: stored level 2 gives next level 3 and a price of 3 *
			// BRUSH_LEVEL_PRICE, the same amount UpgradeBrush charges.
			brushUpgrade.FindChild ("PriceText").GetComponent<Text>().text = "" + (Constants.BRUSH_LEVEL_PRICE * level);

			brushUpgrade.FindChild ("btnBuy").gameObject.SetActive(level <= Constants.MAX_UPGRADE_LEVEL);
			brushUpgrade.FindChild ("PriceText").gameObject.SetActive(level <= Constants.MAX_UPGRADE_LEVEL);
			brushUpgrade.FindChild ("GemsIco").gameObject.SetActive(level <= Constants.MAX_UPGRADE_LEVEL);
		}



		if (tmpHammerLevel != GameStatus.GetHammerSpellLevel()) {

			tmpHammerLevel = GameStatus.GetHammerSpellLevel();
			// Same rules as the brush card, using the hammer price and texts.
			int	level = tmpHammerLevel + 1;
			
			hammerUpgrade.FindChild ("TitleText").GetComponent<Text>().text = string.Format("Hammer Spell. Level {0}", level >= Constants.MAX_UPGRADE_LEVEL? "MAX" : "" + level);
			
			switch (level)
			{
			case 2:	hammerUpgrade.FindChild ("DescriptionText").GetComponent<Text>().text = "The hammer of the second level breaks stones of the second level from once (with one chain.)"; break;
			default:	hammerUpgrade.FindChild ("DescriptionText").GetComponent<Text>().text = "The hammer of the max level breaks any stones of the any level."; break;
			}
			
			
			hammerUpgrade.FindChild ("PriceText").GetComponent<Text>().text = "" + (Constants.HAMMER_LEVEL_PRICE * level);
			
			hammerUpgrade.FindChild ("btnBuy").gameObject.SetActive(level <= Constants.MAX_UPGRADE_LEVEL);
			hammerUpgrade.FindChild ("PriceText").gameObject.SetActive(level <= Constants.MAX_UPGRADE_LEVEL);
			hammerUpgrade.FindChild ("GemsIco").gameObject.SetActive(level <= Constants.MAX_UPGRADE_LEVEL);
		}




		if (tmpMixLevel != GameStatus.GetMixSpellLevel()) {
			
			tmpMixLevel = GameStatus.GetMixSpellLevel();
			// Same rules as the brush card, using the mix price and texts.
			int	level = tmpMixLevel + 1;
			
			mixUpgrade.FindChild ("TitleText").GetComponent<Text>().text = string.Format("Mix Spell. Level {0}", level >= Constants.MAX_UPGRADE_LEVEL? "MAX" : "" + level);
			
			switch (level)
			{
			case 2:	mixUpgrade.FindChild ("DescriptionText").GetComponent<Text>().text = "Mix of colours of the second level, changes all stones standing in the first stage in a first order."; break;
			default:mixUpgrade.FindChild ("DescriptionText").GetComponent<Text>().text = "Mix of colours of the max level, changes all stones."; break;
			}
			
			
			mixUpgrade.FindChild ("PriceText").GetComponent<Text>().text = "" + (Constants.MIX_LEVEL_PRICE * level);
			
			mixUpgrade.FindChild ("btnBuy").gameObject.SetActive(level <= Constants.MAX_UPGRADE_LEVEL);
			mixUpgrade.FindChild ("PriceText").gameObject.SetActive(level <= Constants.MAX_UPGRADE_LEVEL);
			mixUpgrade.FindChild ("GemsIco").gameObject.SetActive(level <= Constants.MAX_UPGRADE_LEVEL);
		}
	}

	private void NotEnougthGemsMessage () 
	{
		GameObject.Find ("Gui").transform.FindChild ("ButtonEvents").GetComponent<ButtonEvents>().ShowMessageBox("You do not have enough gems. Do you want to refill?", OpenShop);
	}

	public void OpenShop ()
	{
		GameObject.Find ("Gui").transform.FindChild ("ButtonEvents").GetComponent<ButtonEvents>().ShopClick ();
		
	}

	public void UpgradeBrush ()
	{
		// The cost uses the same formula as the card, so the shown price is what is charged; no
		// level cap is checked here, only btnBuy being hidden in Update stops purchases past
		// MAX_UPGRADE_LEVEL.
		int nextBrushLevel = GameStatus.GetBrushSpellLevel() + 1;
		int neededGems = Constants.BRUSH_LEVEL_PRICE * nextBrushLevel;
		if (neededGems <= GameStatus.GetGems()) {
			GameStatus.SetGems (GameStatus.GetGems() - neededGems);
			GameStatus.SetBrushSpellLevel (nextBrushLevel);
			// The achievement is completed on every successful upgrade, not only the first.
			Achivement.Complete (AchivementType.UPGRADE_SPELL);
			AudioAssistant.Shot ("Star1");
		} else {
			// A shortfall charges nothing and offers the shop.
			NotEnougthGemsMessage();
		}
	}

	public void UpgradeHammer ()
	{
		// Mirrors UpgradeBrush with the hammer price and level.
		int nextHammerLevel = GameStatus.GetHammerSpellLevel() + 1;
		int neededGems = Constants.HAMMER_LEVEL_PRICE * nextHammerLevel;
		if (neededGems <= GameStatus.GetGems()) {
			GameStatus.SetGems (GameStatus.GetGems() - neededGems);
			GameStatus.SetHammerSpellLevel (nextHammerLevel);
			Achivement.Complete (AchivementType.UPGRADE_SPELL);
			AudioAssistant.Shot ("Star1");
		} else {
			NotEnougthGemsMessage();
		}
	}

	public void UpgradeMix ()
	{
		// Mirrors UpgradeBrush with the mix price and level.
		int nextMixLevel = GameStatus.GetMixSpellLevel() + 1;
		int neededGems = Constants.MIX_LEVEL_PRICE * nextMixLevel;
		if (neededGems <= GameStatus.GetGems()) {
			GameStatus.SetGems (GameStatus.GetGems() - neededGems);
			GameStatus.SetMixSpellLevel (nextMixLevel);
			Achivement.Complete (AchivementType.UPGRADE_SPELL);
			AudioAssistant.Shot ("Star1");
		} else {
			NotEnougthGemsMessage();
		}
	}

	public void Close ()
	{
		// Destroy is deferred to the end of the frame, so the sound still plays.
		Destroy (transform.gameObject);
		AudioAssistant.Shot ("UIButton");
	}

}
