/*
 * Pages through a sprite list: Next and Back move the index with wraparound, and Update shows the
 * new page and restarts the animation.
 */
using UnityEngine;

public class HelpPage : MonoBehaviour
{
    public Sprite[] pages;
    private int page = 0;
    private int tmpPage = 0;

	void Start ()
    {
	
	}
	
	void Update ()
    {
        if (pages != null)
        {
            // tmpPage is the page last shown, so each change is drawn only once.
            if (tmpPage != page)
            {
                if (page >= 0 && page < pages.Length)
                {
                    transform.GetComponent<UnityEngine.UI.Image>().sprite = pages[page];
                    tmpPage = page;
                    transform.GetComponent<Animation>().Stop();
                    transform.GetComponent<Animation>().Play();
                }
            }
        }
	}

    public void Next()
    {
        // With three pages, Next from 2 wraps to 0, and Back from 0 goes to 2.
        page++;
        if (page >= pages.Length)
        {
            page = 0;
        }
    }

    public void Back()
    {
        page--;
        if (page < 0 )
        {
            page = pages.Length - 1;
        }
    }

}
