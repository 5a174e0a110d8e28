/*
 * One level tile on the level map. MapLevels sets id, stars and isEnabled, then calls UpdateStatus
 * to choose which child backgrounds, number and stars are visible. Update turns a press and
 * release over the tile into a level start through ButtonEvents.
 */
using UnityEngine;
using UnityEngine.UI;

public class MapLevel : MonoBehaviour {
    public int id;
    public int stars;
    public bool isEnabled;

    private Animation anim;
    private bool isFocused;
    private bool pressed = false;

	// Use this for initialization
	void Awake () {
        // Awake runs during Instantiate, so anim is ready when MapLevels calls UpdateStatus right
        // afterwards.
        anim = transform.GetComponent<Animation>();
    }

    public void UpdateStatus()
    {
        anim.Play("Spawn");

        TextMesh tm = transform.FindChild("levelId").GetComponent<TextMesh>();
        tm.text = (id + 1).ToString();

        // An enabled tile shows one background chosen by its star count, with "bgCurrent" for 0
        // stars; a locked tile shows only "bgLocked".
        transform.FindChild("bgLocked").gameObject.SetActive(!isEnabled);
        transform.FindChild("bgDefault1").gameObject.SetActive(isEnabled && stars == 1);
        transform.FindChild("bgDefault2").gameObject.SetActive(isEnabled && stars == 2);
        transform.FindChild("bgDefault3").gameObject.SetActive(isEnabled && stars == 3);
        transform.FindChild("bgCurrent").gameObject.SetActive(isEnabled && stars == 0);

        transform.FindChild("levelId").gameObject.SetActive(isEnabled);

        // With stars = 2 this shows star1Full, star2Full and star3Empty; a tile with 0 stars shows
        // no star children at all.
        for (int i = 1; i <= 3; i++)
        {
            transform.FindChild(string.Format("star{0}Full", i)).gameObject.SetActive(stars >= i);
            transform.FindChild(string.Format("star{0}Empty", i)).gameObject.SetActive(stars > 0 && stars < i);
        }
    }

    void OnMouseEnter()
    {
        if (isEnabled)
        {
            anim.Play("Select");
        }

        isFocused = true;
    }

    void OnMouseExit()
    {
        isFocused = false;
    }

    // Update is called once per frame
    void Update()
    {
        // The press must begin over the tile. Releasing over an enabled tile starts the level, and
        // C while pressed starts it even when locked.
        if (isFocused && Input.GetMouseButtonDown(0))
        {
            pressed = true;
        }

        if (isFocused && pressed)
        {
            if ((isEnabled && Input.GetMouseButtonUp(0)) || Input.GetKeyDown(KeyCode.C))
            {
                pressed = false;
                GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().LevelStartClick(id);
            }
        }

        // A release off the tile ends the press.
        if (!isFocused && Input.GetMouseButtonUp(0))
        {
            pressed = false;
        }
    }
}
