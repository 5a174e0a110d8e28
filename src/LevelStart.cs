/*
 * A level start window: SetLevel fills in the title and stars for a zero-based level id, and Play
 * makes that id the current level and starts it.
 */
using UnityEngine;

public class LevelStart : MonoBehaviour
{
    private int id;

    void Start()
    {

    }

    void Update()
    {

    }

    public void SetLevel( int _id )
    {
        id = _id;

        UnityEngine.UI.Text t = transform.FindChild("Canvas").FindChild("Window").FindChild("TitleBg").FindChild("Title").GetComponent<UnityEngine.UI.Text>();

        // The id is zero-based, so id 0 shows as "Level 1".
        t.text = "Level " + (id + 1);

        LevelInfo lvlInfo = LevelInfo.LoadLevelStatus(id);

        for (int i = 1; i <= 3; i++)
        {
            // Hides each full star above the saved count; with 1 star, star2Full and star3Full are
            // hidden.
            if (lvlInfo.stars < i)
            {
                transform.FindChild("Canvas").FindChild("Window").FindChild(string.Format("star{0}Empty", i)).FindChild(string.Format("star{0}Full", i)).gameObject.SetActive(false);
            }
        }

    }

    public void Close()
    {
        DestroyObject(transform.gameObject);
        AudioAssistant.Shot("UIButton");
    }

    public void Play()
    {
        // Play uses the id stored by SetLevel, so SetLevel must run first, or else id stays 0.
        World.CurrentLevel = id;
        GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().LevelPlayClick();
    }

}
