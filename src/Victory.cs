/*
 * Runs the level-complete window. Awake converts the level's score into gems and sets the star
 * images. Update counts the coin figure down by one per frame while ticking up the gem figure.
 * Close credits the gems and returns to the level list.
 */
using UnityEngine;
using UnityEngine.UI;

public class Victory : MonoBehaviour {
	
	int _coins,
		_countedCoins,
		_gems;

	GameObject statistic;

	int shownGems;

	int step = 1;

	void Start () {
		
	}
	
	void Awake () {

		_coins = World.scores;
		// Integer division drops the remainder: if COINS_TO_GEMS were 100, 250 coins would give 2
		// gems.
		_gems = _coins / Constants.COINS_TO_GEMS;

		statistic = transform.FindChild ("Canvas").FindChild ("Window").FindChild ("Statistic").gameObject;
		// With no gems the statistics panel stays hidden and Update does nothing.
		statistic.SetActive (_gems > 0);

		// Only the second and third stars are toggled here: star 2 fills from 2 stars and star 3
		// from 3.
		transform.FindChild ("Canvas").FindChild ("Window").FindChild ("Stars").FindChild ("Star3").FindChild ("Full").gameObject.SetActive (World.stars > 2);
		transform.FindChild ("Canvas").FindChild ("Window").FindChild ("Stars").FindChild ("Star2").FindChild ("Full").gameObject.SetActive (World.stars > 1);


	}

	void Update () {

		if (_gems > 0 && _coins > 0) {
			
			_coins -= step;
			_countedCoins += step;
			
			statistic.transform.FindChild ("CoinsText").GetComponent<Text> ().text = "" + _coins;
			
			// A gem pops each time the counted coins cross another multiple of COINS_TO_GEMS, so
			// shownGems ends equal to _gems.
			if (shownGems < _countedCoins / Constants.COINS_TO_GEMS) {
				
				shownGems = _countedCoins / Constants.COINS_TO_GEMS;
				
				statistic.transform.FindChild ("GemsIco").GetComponent<Animation> ()
					.Play ();
				
				AudioAssistant.Shot ("CreateCrossBomb");
			}
			
			statistic.transform.FindChild("GemsText").GetComponent<Text>().text = string.Format("x{0}", shownGems);
		}
	}

	public void Close ()
	{
		Destroy (transform.gameObject);
		// The full _gems is credited even if the count-down is still running; Destroy is deferred,
		// so this line still executes.
		GameStatus.SetGems(GameStatus.GetGems() + _gems);
		GameObject.Find ("Gui").transform.FindChild ("ButtonEvents").GetComponent<ButtonEvents> ().GotoLevelsClick ();

	}
	
	public void Restart ()
	{
		GameObject.Find ("Gui").transform.FindChild ("ButtonEvents").GetComponent<ButtonEvents> ().LevelPlayClick ();
	}
	
	public void Star1 ()
	{
		AudioAssistant.Shot ("Star1");
	}
	
	public void Star2 ()
	{
		AudioAssistant.Shot ("Star1");
	}
	
	public void Star3 ()
	{
		AudioAssistant.Shot ("Star1");
	}
	
	public void Share ()
	{
		GameObject.Find ("Gui").transform.FindChild ("ButtonEvents").GetComponent<ButtonEvents> ().ClickShare ();
	}


}
