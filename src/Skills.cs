/*
 * Runs an upgrade panel with three four-level tracks (price, power and accuracy), each level
 * bought with gems. Start finds every level row under Canvas/Window/KongSkill, writes the gem
 * costs and level values from Constants into their labels, and keeps the buy buttons. Update then
 * polls GameStatus every frame for gems and the three stored levels and decides which buttons show
 * and which can be clicked, so the panel follows any change to saved state. The Upgrade methods,
 * called with a level number, charge gems and store that level through GameStatus, and the next
 * Update redraws the buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class Skills : MonoBehaviour {

	/// <summary>
	/// Level rows of each track, found once in Start; every row must hold a btnBuy child with a
	/// Text child.
	/// </summary>
	Transform		trnfPrice_lvl1,
					trnfPrice_lvl2,
					trnfPrice_lvl3,
					trnfPrice_lvl4,
					trnfPower_lvl1,
					trnfPower_lvl2,
					trnfPower_lvl3,
					trnfPower_lvl4,
					trnfAccuracy_lvl1,
					trnfAccuracy_lvl2,
					trnfAccuracy_lvl3,
					trnfAccuracy_lvl4;
	
	/// <summary>
	/// Buy buttons of each row; their visibility and interactable state are rewritten on every
	/// Update.
	/// </summary>
	Button			btnPrice_lvl1,
					btnPrice_lvl2,
					btnPrice_lvl3,
					btnPrice_lvl4,
					btnPower_lvl1,
					btnPower_lvl2,
					btnPower_lvl3,
					btnPower_lvl4,
					btnAccuracy_lvl1,
					btnAccuracy_lvl2,
					btnAccuracy_lvl3,
					btnAccuracy_lvl4;

	Text 			gemsCountText;

	/// <summary>
	/// Cached copies of GameStatus values refreshed each frame; the initial 1s are overwritten on
	/// the first Update, which Unity runs only after Start has assigned the references.
	/// </summary>
	int	 			gems,
	 				priceLevel = 1,
	 				powerLevel = 1,
	 				accuracyLevel = 1;


	void Start () {

		// Every lookup chains FindChild, which returns null for a missing name, so the next call
		// throws; child names must match the hierarchy exactly.
		Transform tf = transform.FindChild ("Canvas").FindChild ("Window").FindChild ("KongSkill");

		trnfPrice_lvl1 = tf.FindChild ("PricePanel").FindChild ("btnLvl1");
		trnfPrice_lvl2 = tf.FindChild ("PricePanel").FindChild ("btnLvl2");
		trnfPrice_lvl3 = tf.FindChild ("PricePanel").FindChild ("btnLvl3");
		trnfPrice_lvl4 = tf.FindChild ("PricePanel").FindChild ("btnLvl4");
		// Buy button labels show the gem cost, while each row's own text child shows the level's
		// value.
		trnfPrice_lvl1.FindChild("btnBuy").FindChild ("Text").GetComponent<Text>().text = "" + Constants.KONG_LVL1_PRICE_GEMS;
		trnfPrice_lvl2.FindChild("btnBuy").FindChild ("Text").GetComponent<Text>().text = "" + Constants.KONG_LVL2_PRICE_GEMS;
		trnfPrice_lvl3.FindChild("btnBuy").FindChild ("Text").GetComponent<Text>().text = "" + Constants.KONG_LVL3_PRICE_GEMS;
		trnfPrice_lvl4.FindChild("btnBuy").FindChild ("Text").GetComponent<Text>().text = "" + Constants.KONG_LVL4_PRICE_GEMS;
		trnfPrice_lvl1.FindChild ("text").GetComponent<Text>().text = "" + Constants.KONG_LVL1_PRICE;
		trnfPrice_lvl2.FindChild ("text").GetComponent<Text>().text = "" + Constants.KONG_LVL2_PRICE;
		trnfPrice_lvl3.FindChild ("text").GetComponent<Text>().text = "" + Constants.KONG_LVL3_PRICE;
		trnfPrice_lvl4.FindChild ("text").GetComponent<Text>().text = "" + Constants.KONG_LVL4_PRICE;
		btnPrice_lvl1 = trnfPrice_lvl1.FindChild ("btnBuy").GetComponent<Button>();
		btnPrice_lvl2 = trnfPrice_lvl2.FindChild ("btnBuy").GetComponent<Button>();
		btnPrice_lvl3 = trnfPrice_lvl3.FindChild ("btnBuy").GetComponent<Button>();
		btnPrice_lvl4 = trnfPrice_lvl4.FindChild ("btnBuy").GetComponent<Button>();


		// Power rows get only their gem costs; no value label is written for them.
		trnfPower_lvl1 = tf.FindChild ("PowerPanel").FindChild ("btnLvl1");
		trnfPower_lvl2 = tf.FindChild ("PowerPanel").FindChild ("btnLvl2");
		trnfPower_lvl3 = tf.FindChild ("PowerPanel").FindChild ("btnLvl3");
		trnfPower_lvl4 = tf.FindChild ("PowerPanel").FindChild ("btnLvl4");
		trnfPower_lvl1.FindChild("btnBuy").FindChild ("Text").GetComponent<Text>().text = "" + Constants.KONG_LVL1_POWER_GEMS;
		trnfPower_lvl2.FindChild("btnBuy").FindChild ("Text").GetComponent<Text>().text = "" + Constants.KONG_LVL2_POWER_GEMS;
		trnfPower_lvl3.FindChild("btnBuy").FindChild ("Text").GetComponent<Text>().text = "" + Constants.KONG_LVL3_POWER_GEMS;
		trnfPower_lvl4.FindChild("btnBuy").FindChild ("Text").GetComponent<Text>().text = "" + Constants.KONG_LVL4_POWER_GEMS;
		btnPower_lvl1 = trnfPower_lvl1.FindChild ("btnBuy").GetComponent<Button>();
		btnPower_lvl2 = trnfPower_lvl2.FindChild ("btnBuy").GetComponent<Button>();
		btnPower_lvl3 = trnfPower_lvl3.FindChild ("btnBuy").GetComponent<Button>();
		btnPower_lvl4 = trnfPower_lvl4.FindChild ("btnBuy").GetComponent<Button>();


		trnfAccuracy_lvl1 = tf.FindChild ("AccuracyPanel").FindChild ("btnLvl1");
		trnfAccuracy_lvl2 = tf.FindChild ("AccuracyPanel").FindChild ("btnLvl2");
		trnfAccuracy_lvl3 = tf.FindChild ("AccuracyPanel").FindChild ("btnLvl3");
		trnfAccuracy_lvl4 = tf.FindChild ("AccuracyPanel").FindChild ("btnLvl4");
		trnfAccuracy_lvl1.FindChild("btnBuy").FindChild ("Text").GetComponent<Text>().text = "" + Constants.KONG_LVL1_ACCURACY_GEMS;
		trnfAccuracy_lvl2.FindChild("btnBuy").FindChild ("Text").GetComponent<Text>().text = "" + Constants.KONG_LVL2_ACCURACY_GEMS;
		trnfAccuracy_lvl3.FindChild("btnBuy").FindChild ("Text").GetComponent<Text>().text = "" + Constants.KONG_LVL3_ACCURACY_GEMS;
		trnfAccuracy_lvl4.FindChild("btnBuy").FindChild ("Text").GetComponent<Text>().text = "" + Constants.KONG_LVL4_ACCURACY_GEMS;
		trnfAccuracy_lvl1.FindChild ("text").GetComponent<Text>().text = "x " + Constants.KONG_LVL1_ACCURACY;
		trnfAccuracy_lvl2.FindChild ("text").GetComponent<Text>().text = "x " + Constants.KONG_LVL2_ACCURACY;
		trnfAccuracy_lvl3.FindChild ("text").GetComponent<Text>().text = "x " + Constants.KONG_LVL3_ACCURACY;
		trnfAccuracy_lvl4.FindChild ("text").GetComponent<Text>().text = "x " + Constants.KONG_LVL4_ACCURACY;
		btnAccuracy_lvl1 = trnfAccuracy_lvl1.FindChild ("btnBuy").GetComponent<Button>();
		btnAccuracy_lvl2 = trnfAccuracy_lvl2.FindChild ("btnBuy").GetComponent<Button>();
		btnAccuracy_lvl3 = trnfAccuracy_lvl3.FindChild ("btnBuy").GetComponent<Button>();
		btnAccuracy_lvl4 = trnfAccuracy_lvl4.FindChild ("btnBuy").GetComponent<Button>();

		// The gem counter sits in a separate GemsAdd branch of the window, outside KongSkill.
		gemsCountText = transform.FindChild("Canvas").FindChild("Window").FindChild("GemsAdd").FindChild("GemsCountText").GetComponent<Text>();
	}

	void Update () {

		gems = GameStatus.GetGems ();
		gemsCountText.text = "x" + gems;

		priceLevel = GameStatus.GetKongPriceLevel ();
		powerLevel = GameStatus.GetKongPowerLevel ();
		accuracyLevel = GameStatus.GetKongAccuracyLevel ();

		// A button is clickable only when the stored level is exactly one below its own level and
		// gems cover its cost, which forces buying in order; for example with priceLevel 1 only
		// btnPrice_lvl2 can be enabled, and only if gems >= KONG_LVL2_PRICE_GEMS.
		btnPrice_lvl1.interactable = (priceLevel == 0 && gems >= Constants.KONG_LVL1_PRICE_GEMS);
		btnPrice_lvl2.interactable = (priceLevel == 1 && gems >= Constants.KONG_LVL2_PRICE_GEMS);
		btnPrice_lvl3.interactable = (priceLevel == 2 && gems >= Constants.KONG_LVL3_PRICE_GEMS);
		btnPrice_lvl4.interactable = (priceLevel == 3 && gems >= Constants.KONG_LVL4_PRICE_GEMS);

		btnPower_lvl1.interactable = (powerLevel == 0 && gems >= Constants.KONG_LVL1_POWER_GEMS);
		btnPower_lvl2.interactable = (powerLevel == 1 && gems >= Constants.KONG_LVL2_POWER_GEMS);
		btnPower_lvl3.interactable = (powerLevel == 2 && gems >= Constants.KONG_LVL3_POWER_GEMS);
		btnPower_lvl4.interactable = (powerLevel == 3 && gems >= Constants.KONG_LVL4_POWER_GEMS);

		btnAccuracy_lvl1.interactable = (accuracyLevel == 0 && gems >= Constants.KONG_LVL1_ACCURACY_GEMS);
		btnAccuracy_lvl2.interactable = (accuracyLevel == 1 && gems >= Constants.KONG_LVL2_ACCURACY_GEMS);
		btnAccuracy_lvl3.interactable = (accuracyLevel == 2 && gems >= Constants.KONG_LVL3_ACCURACY_GEMS);
		btnAccuracy_lvl4.interactable = (accuracyLevel == 3 && gems >= Constants.KONG_LVL4_ACCURACY_GEMS);

		// Buttons at or below the stored level are hidden: priceLevel 2 hides lvl1 and lvl2 and
		// leaves lvl3 and lvl4 shown, with lvl4 greyed until level 3 is bought; at level 4 all
		// four are hidden.
		btnPrice_lvl1.gameObject.SetActive (priceLevel < 1);
		btnPrice_lvl2.gameObject.SetActive (priceLevel < 2);
		btnPrice_lvl3.gameObject.SetActive (priceLevel < 3);
		btnPrice_lvl4.gameObject.SetActive (priceLevel < 4);

		btnPower_lvl1.gameObject.SetActive (powerLevel < 1);
		btnPower_lvl2.gameObject.SetActive (powerLevel < 2);
		btnPower_lvl3.gameObject.SetActive (powerLevel < 3);
		btnPower_lvl4.gameObject.SetActive (powerLevel < 4);

		btnAccuracy_lvl1.gameObject.SetActive (accuracyLevel < 1);
		btnAccuracy_lvl2.gameObject.SetActive (accuracyLevel < 2);
		btnAccuracy_lvl3.gameObject.SetActive (accuracyLevel < 3);
		btnAccuracy_lvl4.gameObject.SetActive (accuracyLevel < 4);


	}


	public void Close ()
	{
		// Destroy takes effect at the end of the frame, so the sound call after it still runs.
		Destroy (gameObject);
		AudioAssistant.Shot ("UIButton");
	}

	public void OpenShop ()
	{
		GameObject.Find ("Gui").transform.FindChild ("ButtonEvents").GetComponent<ButtonEvents>().ShopClick ();
		
	}

	private void NotEnougthGemsMessage () 
	{
		// Routes through the ButtonEvents component under the Gui object, passing OpenShop as the
		// message box callback.
		GameObject.Find ("Gui").transform.FindChild ("ButtonEvents").GetComponent<ButtonEvents>().ShowMessageBox("You do not have enough gems. Do you want to refill?", OpenShop);
	}


	/* Kong */
	public void UpgradePrice (int level) 
	{
		AudioAssistant.Shot ("UIButton");
		// Any level other than 2, 3 or 4 falls back to the level 1 cost; for example
		// UpgradePrice(1) charges KONG_LVL1_PRICE_GEMS and stores 1.
		int gems = Constants.KONG_LVL1_PRICE_GEMS;
		switch (level) {
		case 2:
			gems = Constants.KONG_LVL2_PRICE_GEMS;
			break;
		case 3:
			gems = Constants.KONG_LVL3_PRICE_GEMS;
			break;
		case 4:
			gems = Constants.KONG_LVL4_PRICE_GEMS;
			break;
		}

		// Level is not compared with the stored level here; ordering comes only from the
		// interactable gating in Update. The balance is reread from GameStatus rather than taken
		// from the cached field.
		if (GameStatus.GetGems () >= gems) {
			GameStatus.SetGems (GameStatus.GetGems() - gems);
			// Stores the requested level as given; the buttons change on the next Update.
			GameStatus.SetKongPriceLevel (level);
			AudioAssistant.Shot ("Star1");
		}
		else {
			// On a shortfall nothing is charged or stored and the shop is offered instead.
			NotEnougthGemsMessage ();
		}

	}

	public void UpgradePower (int level)
	{
		AudioAssistant.Shot ("UIButton");
		// Same flow as UpgradePrice, using the power costs and the power level.
		int gems = Constants.KONG_LVL1_POWER_GEMS;
		switch (level) {
		case 2:
			gems = Constants.KONG_LVL2_POWER_GEMS;
			break;
		case 3:
			gems = Constants.KONG_LVL3_POWER_GEMS;
			break;
		case 4:
			gems = Constants.KONG_LVL4_POWER_GEMS;
			break;
		}
		
		if (GameStatus.GetGems () >= gems) {
			GameStatus.SetGems (GameStatus.GetGems() - gems);
			GameStatus.SetKongPowerLevel (level);
			AudioAssistant.Shot ("Star1");
		}
		else {
			NotEnougthGemsMessage ();
		}

	}

	public void UpgradeAccuracy (int level)
	{
		AudioAssistant.Shot ("UIButton");
		// Same flow as UpgradePrice, using the accuracy costs and the accuracy level.
		int gems = Constants.KONG_LVL1_ACCURACY_GEMS;
		switch (level) {
		case 2:
			gems = Constants.KONG_LVL2_ACCURACY_GEMS;
			break;
		case 3:
			gems = Constants.KONG_LVL3_ACCURACY_GEMS;
			break;
		case 4:
			gems = Constants.KONG_LVL4_ACCURACY_GEMS;
			break;
		}
		
		if (GameStatus.GetGems () >= gems) {
			GameStatus.SetGems (GameStatus.GetGems() - gems);
			GameStatus.SetKongAccuracyLevel (level);
			AudioAssistant.Shot ("Star1");
		}
		else {
			NotEnougthGemsMessage ();
		}

	}



}
