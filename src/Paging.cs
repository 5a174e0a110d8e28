/*
 * Keeps the "page X of Y" label and the left/right buttons in step with MapLevels.CurrentPage. It
 * redraws and replays the label animation only when the page changes, and counts pages with the
 * same integer division as MapLevels.
 */
using UnityEngine;
using UnityEngine.UI;

public class Paging : MonoBehaviour {

    public Sprite pageFull;
    public Sprite pageEmpty;

    private int pages;
    /// <summary>
    /// -1 forces a redraw on the first Update, because pages start at 0.
    /// </summary>
    private int tmpPage = -1;

    // Use this for initialization
    void Start () {
        pages = Constants.TOTAL_LEVELS / (Constants.LEVELS_ROWS * Constants.LEVELS_COLUMNS);
    }
	
	// Update is called once per frame
	void Update () {
        if (tmpPage != MapLevels.CurrentPage)
        {
            tmpPage = MapLevels.CurrentPage;
            transform.FindChild("PageText").GetComponent<Animation>().Stop();
            transform.FindChild("PageText").GetComponent<Animation>().Play();
            transform.FindChild("PageText").GetComponent<Text>().text = string.Format("page {0} of {1}", MapLevels.CurrentPage + 1, pages);
            // An arrow stays usable at the first or last page when another world lies that way,
            // because MapLevels.Back and Next cross worlds.
            transform.FindChild("btnLeft").GetComponent<Button>().interactable = MapLevels.CurrentPage > 0 || MapLevels.CurrentWorld > 0;
            transform.FindChild("btnRight").GetComponent<Button>().interactable = MapLevels.CurrentPage < pages - 1 || MapLevels.CurrentWorld < Constants.TOTLAL_WORLDS - 1;
        }
	}
}
