/*
 * Mirrors World and GameStatus values into the HUD. Start looks up the child objects once by name.
 * Update compares each World value with a cached copy, which starts at -1 so the first frame
 * always refreshes, and updates text, star markers and animations only on change. Gems are the
 * exception and refresh every frame, and nothing updates until World.star1shots is positive.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Informer : MonoBehaviour {
	private GameObject star3;
	private GameObject star2;
	private GameObject star1;
	private GameObject shotsBg;
	private Slider stars;
	private Text shotText;
	private Text levelText;
	private Text coinsText;
	private Text gemsText;

	private Transform star3Text;
	private Transform star2Text;

	private int _star1shots = -1;
	private int _star2shots = -1;
	private int _star3shots = -1;
	private int _shots = -1;
	private int _level = -1;
	private int _coins = -1;

	private float MinStarPosition = 0f;
	private float MaxStarPosition = 3f;
	private float starOffset = -2.3f;

	private bool star3full = true;
	private bool star2full = true;
	// Use this for initialization
	void Start () {		
		stars = transform.FindChild ("Stars").GetComponent<Slider> ();
		star1 = transform.FindChild ("Stars").FindChild ("Star1").gameObject;
		star2 = transform.FindChild ("Stars").FindChild ("Star2").gameObject;
		star3 = transform.FindChild ("Stars").FindChild ("Star3").gameObject;
		shotsBg = transform.FindChild ("Stars").FindChild ("Fill Area").FindChild ("Fill").FindChild ("ShotsBg").gameObject;
		shotText = shotsBg.transform.FindChild ("Shots").GetComponent<Text> ();
		levelText = transform.FindChild ("LevelText").GetComponent<Text> ();
		coinsText = transform.FindChild ("CoinsText").GetComponent<Text> ();
		gemsText = transform.FindChild ("GemsText").GetComponent<Text> ();


		star3Text = star3.transform.FindChild ("Full").FindChild ("Shots");
		star2Text = star2.transform.FindChild ("Full").FindChild ("Shots");
	}

	// Update is called once per frame
	void Update () {		
		if (World.star1shots > 0) {
			if (_star1shots != World.star1shots) {
				_star1shots = World.star1shots;
				// Markers sit at 3 / star1shots * threshold - 2.3, so star1 is always at 0.7; with
				// star1shots 20 and star2shots 15, star2 lands at -0.05.
				star1.transform.position = new Vector3 (
					(MaxStarPosition / (_star1shots) * (_star1shots)) + starOffset, 
					star1.transform.position.y, 
					0
				);
				stars.minValue = 0;
				stars.maxValue = _star1shots;
			}

			if (_star2shots != World.star2shots) {
				_star2shots = World.star2shots;
				star2.transform.position = new Vector3 (
					(MaxStarPosition / (_star1shots) * (_star2shots)) + starOffset, 
					star2.transform.position.y, 
					0
				);
			}

			if (_star3shots != World.star3shots) {
				_star3shots = World.star3shots;
				star3.transform.position = new Vector3 (
					(MaxStarPosition / (_star1shots) * (_star3shots)) + starOffset, 
					star3.transform.position.y, 
					0
				);
			}

			if (_shots != World.shots) {
				_shots = World.shots;
				// The slider shows shots remaining out of star1shots, clamped to 0..star1shots;
				// with star1shots 20 and 5 shots taken, it shows 15.
				stars.value = Math.Max(stars.minValue, Math.Min(stars.maxValue, _star1shots - _shots));

				// A star still shown as full empties with a sound once shots are no longer below
				// its threshold.
				if (star3full != _shots < _star3shots) {					
					star3full = false;
					AudioAssistant.Shot("Star");
				}

				if (star2full != _shots < _star2shots) {				
					star2full = false;
					AudioAssistant.Shot("Star");
				}



				star3.transform.FindChild ("Full").gameObject.SetActive(star3full);
				star2.transform.FindChild ("Full").gameObject.SetActive(star2full);

				// Only the threshold of the next star still reachable is shown: star3's while
				// shots are below it, then star2's.
				star3Text.gameObject.SetActive (_shots < _star3shots);
				star2Text.gameObject.SetActive (_shots >= _star3shots && _shots < _star2shots);

				star3Text.GetComponent<Text>().text = _star3shots.ToString();
				star2Text.GetComponent<Text>().text = _star2shots.ToString();

				shotsBg.SetActive(World.shots > 0);
				shotText.text = World.shots.ToString();

				shotsBg.GetComponent<Animation> ().Stop ();
				shotsBg.GetComponent<Animation> ().Play ();
			}

			if (_coins != World.scores) {
				_coins = World.scores;
				coinsText.text = _coins.ToString ();

				transform.FindChild ("CoinsIco").GetComponent<Animation> ().Stop ();
				transform.FindChild ("CoinsIco").GetComponent<Animation> ().Play ();
			}

			if (_level != World.CurrentLevel) {
				_level = World.CurrentLevel;
				// CurrentLevel is zero-based, so the label shows it plus one.
				levelText.text = (_level + 1).ToString();
			}

			gemsText.text = GameStatus.GetGems ().ToString ();
		}
	}
}
