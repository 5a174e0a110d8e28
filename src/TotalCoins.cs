/*
 * Shows the all-worlds coin total on Awake and deactivates its own object when the total is 0 or
 * less.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalCoins : MonoBehaviour {
    // Use this for initialization
    void Awake () {
        var value = GameStatus.GetTotalCoins();
        transform.FindChild("Text").GetComponent<Text>().text = value.ToString();
        transform.gameObject.SetActive(value > 0);
	}
}
