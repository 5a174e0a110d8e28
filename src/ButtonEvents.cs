/*
 * Handles the GUI's clicks. Window buttons instantiate a prefab and keep it in a list that
 * ClosseAllWindows destroys, and scene buttons load a scene by name. The level's spell buttons
 * spend saved charges from GameStatus. Message boxes and achievement messages are instantiated
 * outside that list, and the rewarded-ad handler and the rate and share buttons add gems or
 * complete achievements.
 */
using System;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.SceneManagement;

/// <summary>
/// Lives on Gui/ButtonEvents in every scene: opens the windows, loads the scenes and runs the
/// level's spell buttons.
/// </summary>
public class ButtonEvents : MonoBehaviour {
	/// <summary>
	/// Each prefab is instantiated afresh on every click, so opening a window twice makes two
	/// copies.
	/// </summary>
	public GameObject levelStartPrefab;
	public GameObject messageBoxPrefab;
	public GameObject shopPrefab;
	public GameObject settingsPrefab;
	public GameObject helpPrefab;
	public GameObject aboutPrefab;
	public GameObject achivementsPrefab;
	public GameObject achivementMessagePrefab;
	public GameObject spellsPrefab;
	public GameObject upgradePrefab;
	public GameObject skillsPrefab;
	public GameObject victoryPrefab;
	public GameObject losePrefab;
	public GameObject spellPrefab;

	/// <summary>
	/// Scene names loaded by the Goto buttons and by LevelPlayClick.
	/// </summary>
	public string menuScene = "MenuScene";
	public string levelsScene = "LevelsScene";
	public string levelScene = "LevelScene";
	public string rateUrl = "market://details?id=YOUR_PACKAGE_NAME";

	private List<GameObject> windows = new List<GameObject> ();

	/// <summary>
	/// Opens a window that ClosseAllWindows closes.
	/// </summary>
	public GameObject Open (GameObject prefab) {
		GameObject window = Instantiate (prefab);
		// The copy is tracked so ClosseAllWindows can destroy it later, and it is returned so the
		// caller can set it up, as LevelStartClick does.
		windows.Add (window);
		return window;
	}

	public void LevelStartClick (int id) {
		AudioAssistant.Shot ("UIButton");
		Open (levelStartPrefab).GetComponent<LevelStart> ().SetLevel (id);
	}

	public void LevelPlayClick () {
		SceneManager.LoadScene (levelScene);
	}

	public void GotoLevelsClick () {
		SceneManager.LoadScene (levelsScene);
	}

	public void GotoMenuClick () {
		SceneManager.LoadScene (menuScene);
	}

	public void ShopClick () { OpenClick (shopPrefab); }
	public void HelpClick () { OpenClick (helpPrefab); }
	public void AboutClick () { OpenClick (aboutPrefab); }
	public void SettingsClick () { OpenClick (settingsPrefab); }
	public void AchivementsClick () { OpenClick (achivementsPrefab); }
	public void SpellsClick () { OpenClick (spellsPrefab); }
	public void UpgradeClick () { OpenClick (upgradePrefab); }
	public void SkillsClick () { OpenClick (skillsPrefab); }

	private void OpenClick (GameObject prefab) {
		AudioAssistant.Shot ("UIButton");
		Open (prefab);
	}

	/// <summary>
	/// Messages are not windows: ClosseAllWindows leaves them.
	/// </summary>
	public void ShowMessageBox (string text, UnityAction func = null) {
		Instantiate (messageBoxPrefab).GetComponent<MessageBox> ().Show (text, func);
	}

	public void ShowAchivementMessageClick (AchivementType type) {
		Instantiate (achivementMessagePrefab).GetComponent<AchivementMessage> ().Message (type);
	}

	public void ClosseAllWindows () {
		foreach (GameObject window in windows) {
			// Windows already destroyed elsewhere compare equal to null in Unity and are skipped.
			if (window != null) {
				Destroy (window);
			}
		}
		// Clearing drops the destroyed entries so the list does not keep growing.
		windows.Clear ();
	}

	public void ShowRewardedAds () {
		// The handler is attached before Show, so the reward event cannot fire before anyone
		// listens.
		RewardBasedVideoAd.Instance.OnAdRewarded += HandleRewarded;
		RewardBasedVideoAd.Instance.Show ();
	}

	private void HandleRewarded (object sender, Reward reward) {
		// Detaching first means one reward grants gems only once, and the next ShowRewardedAds
		// attaches the handler again.
		RewardBasedVideoAd.Instance.OnAdRewarded -= HandleRewarded;
		// Adds FREE_GEMS_COUNT, so 12 saved gems become 17.
		GameStatus.SetGems (GameStatus.GetGems () + Constants.FREE_GEMS_COUNT);
		Achivement.Complete (AchivementType.GET_FREE_GEMS);
	}

	public void ClickShare () {
		// CurrentLevel counts from zero, so level 0 is shared as level 1. The text is escaped to
		// fit the URL's query.
		string text = string.Format ("I have completed level {0} with {1} stars!", World.CurrentLevel + 1, World.stars);
		Application.OpenURL ("https://twitter.com/intent/tweet?text=" + Uri.EscapeDataString (text));
	}

	public void RateClick () {
		Application.OpenURL (rateUrl);
		// The achievement completes as soon as the link is opened.
		Achivement.Complete (AchivementType.RATE_US);
	}

	public void BrushClick () {
		UseSpell (GameStatus.GetBrushSpell (), Spell.SpellType.BRUSH);
	}

	public void HammerClick () {
		UseSpell (GameStatus.GetHammerSpell (), Spell.SpellType.HAMMER);
	}

	/// <summary>
	/// The cursor waits for the click on a board tile, which runs the spell and takes the charge.
	/// </summary>
	private void UseSpell (int charges, Spell.SpellType type) {
		// No charge is taken here. With no charges left, the spells window opens instead, through
		// SpellsClick and its sound.
		if (charges > 0) {
			AudioAssistant.Shot ("UIButton");
			// The spell is kept in World.spell, which World.Start clears at the start of each
			// level.
			World.spell = Instantiate (spellPrefab);
			World.spell.GetComponent<Spell> ().SetType (type);
		} else {
			SpellsClick ();
		}
	}

	/// <summary>
	/// Recolours the launchers' first tiles: one at level 1, two at level 2, all at the max level.
	/// </summary>
	public void MixClick () {
		if (GameStatus.GetMixSpell () > 0) {
			int level = GameStatus.GetMixSpellLevel ();
			foreach (Collector collector in World.colectors.Values) {
				// Level 1 passes 1, level 2 passes 2, and MAX_UPGRADE_LEVEL (3) or higher passes
				// 0.
				collector.ReInit (level >= Constants.MAX_UPGRADE_LEVEL ? 0 : level);
			}
			// One charge is spent per click, after every launcher has been reinitialised.
			GameStatus.SetMixSpell (GameStatus.GetMixSpell () - 1);
			AudioAssistant.Shot ("TargetIsReached");
		} else {
			SpellsClick ();
		}
	}
}
