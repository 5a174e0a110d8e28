/*
 * Shows the all-worlds star total on Awake and deactivates its own object when the total is 0 or
 * less.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalStars : MonoBehaviour {
    // Use this for initialization
    void Awake () {
        var value = GameStatus.GetTotalStars();
        transform.FindChild("Text").GetComponent<Text>().text = value.ToString();
        transform.gameObject.SetActive(value > 0);
    }

}
