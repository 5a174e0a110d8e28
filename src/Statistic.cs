/*
 * Shows stars and coins for MapLevels.CurrentWorld along with the gem total. Awake fills the texts
 * once, and Update re-reads GameStatus each frame, rewriting a text only when its value differs
 * from the cached one.
 */
using UnityEngine;
using UnityEngine.UI;

public class Statistic : MonoBehaviour {

    /// <summary>
    /// The caches start at 0, so the first Update rewrites each nonzero value and leaves zero
    /// values as Awake wrote them.
    /// </summary>
    private int tmpStars;
	private int tmpCoins;
    private int tmpGems;

    // Use this for initialization
    void Start () {
	
	}

    void Awake()
    {
        transform.FindChild("StarText").GetComponent<Text>().text = GameStatus.GetStars(MapLevels.CurrentWorld).ToString();
        transform.FindChild("CoinsText").GetComponent<Text>().text = GameStatus.GetCoins(MapLevels.CurrentWorld).ToString();
        transform.FindChild("GemsText").GetComponent<Text>().text = GameStatus.GetGems().ToString();
    }
	
	// Update is called once per frame
	void Update () {
		if (tmpStars != GameStatus.GetStars(MapLevels.CurrentWorld))
        {
            // The world is read each frame, so changing MapLevels.CurrentWorld updates these
            // counts too.
            tmpStars = GameStatus.GetStars(MapLevels.CurrentWorld);

            transform.FindChild("StarText").GetComponent<Text>().text = tmpStars.ToString();
        }

        if (tmpCoins != GameStatus.GetCoins(MapLevels.CurrentWorld))
        {
            tmpCoins = GameStatus.GetCoins(MapLevels.CurrentWorld);

            transform.FindChild("CoinsText").GetComponent<Text>().text = tmpCoins.ToString();
        }

        if (tmpGems != GameStatus.GetGems())
        {
            tmpGems = GameStatus.GetGems();

            transform.FindChild("GemsText").GetComponent<Text>().text = tmpGems.ToString();
        }
	}
}
