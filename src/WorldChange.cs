/*
 * World selection screen. World i is locked when the last level of world i-1 has no stars, and
 * world 0 is never locked. Drags and the arrow buttons go through LeftClick/RightClick to
 * MoveLeft/MoveRight, which change MapLevels.CurrentWorld and redraw the title, preview, star
 * count and lock state through SetTitleAndBg.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class WorldChange : MonoBehaviour {
    public Sprite[] previews;

    /// <summary>
    /// Static, so the auto-jump in Awake happens once per run and later visits keep the world the
    /// player picked.
    /// </summary>
    private static bool firstShow = true;
    private bool changed = false;
    private Vector3 oldpos = Vector3.zero;

    // Use this for initialization
    void Start () {
	
	}

    void Awake()
    {
        if (firstShow)
        {
            // Advances while each previous world's last level has stars: if world 0's last level
            // is starred but world 1's is not, CurrentWorld ends at 1.
            for (var i = 1; i < Constants.TOTLAL_WORLDS; i++)
            {
                var levelId = Constants.TOTAL_LEVELS * i - 1;
                if (LevelInfo.LoadLevelStatus(levelId).stars > 0)
                {
                    MapLevels.CurrentWorld = i;
                }
                else
                {
                    break;
                }
            }
        }

        firstShow = false;

        SetTitleAndBg();
    }
	
	// Update is called once per frame
	void Update () {
        if (Input.GetKeyDown(KeyCode.C))
        {
            // The C key shows the play button whatever the lock state.
            transform.FindChild("WorldPreview").FindChild("btnPlay").gameObject.SetActive(true);
        }

        // Re-enables the preview button once no drag is tracked and the world is unlocked, undoing
        // the disable applied below after 50 pixels of drag.
        if (oldpos == Vector3.zero && !IsDisabled())
        {
            transform.FindChild("WorldPreview").FindChild("Preview").GetComponent<Button>().interactable = true;
        }

        if (Input.GetMouseButton(0))
        {
            if (!changed)
            {
                if (oldpos == Vector3.zero)
                {
                    oldpos = Input.mousePosition;
                }

                // Positive when the pointer moved left; beyond 150 pixels RightClick steps to the
                // next world and the opposite direction steps back, once per press because of
                // changed.
                var drag = oldpos.x - Input.mousePosition.x;

                if (drag > 50 || drag < -50)
                {
                    transform.FindChild("WorldPreview").FindChild("Preview").GetComponent<Button>().interactable = false;
                }

                if (drag > 150)
                {
                    RightClick();
                    oldpos = Input.mousePosition;
                    changed = true;
                }
                else if (drag < -150)
                {
                    LeftClick();
                    oldpos = Input.mousePosition;
                    changed = true;
                }
                
            }
        } else
        {
            oldpos = Vector3.zero;
            changed = false;
        }
	}

    private bool IsDisabled()
    {
        // The last level of the previous world; for world 0 this is -1, so world 0 is never
        // locked.
        var levelId = Constants.TOTAL_LEVELS * MapLevels.CurrentWorld - 1;
        return (levelId >= 0 && LevelInfo.LoadLevelStatus(levelId).stars == 0);
    }

    private void SetTitleAndBg()
    {
        transform.FindChild("WorldPreview").FindChild("Title").GetComponent<Text>().text = string.Format("World {0}", MapLevels.CurrentWorld + 1);
        // previews is indexed by world and needs a sprite for every world index.
        transform.FindChild("WorldPreview").FindChild("Preview").GetComponent<Image>().sprite = previews[MapLevels.CurrentWorld];
        // Each level holds at most 3 stars, so TOTAL_LEVELS * 3 is the world's maximum.
        transform.FindChild("WorldPreview").FindChild("Star").FindChild("Text").GetComponent<Text>().text = string.Format("{0} of {1}", GameStatus.GetStars(MapLevels.CurrentWorld), Constants.TOTAL_LEVELS * 3);
        if (IsDisabled())
        {
            transform.FindChild("WorldPreview").FindChild("Preview").GetComponent<Button>().interactable = false;
            transform.FindChild("WorldPreview").FindChild("btnPlay").gameObject.SetActive(false);
            transform.FindChild("WorldPreview").FindChild("Locked").gameObject.SetActive(true);
            transform.FindChild("WorldPreview").FindChild("Star").gameObject.SetActive(false);
        } else
        {
            transform.FindChild("WorldPreview").FindChild("Preview").GetComponent<Button>().interactable = true;
            transform.FindChild("WorldPreview").FindChild("btnPlay").gameObject.SetActive(true);
            transform.FindChild("WorldPreview").FindChild("Locked").gameObject.SetActive(false);
            transform.FindChild("WorldPreview").FindChild("Star").gameObject.SetActive(true);
        }
        transform.FindChild("WorldPreview").FindChild("FullStars").gameObject.SetActive(GameStatus.GetStars(MapLevels.CurrentWorld) >= Constants.TOTAL_LEVELS * 3);
        transform.FindChild("btnRight").GetComponent<Button>().interactable = MapLevels.CurrentWorld < Constants.TOTLAL_WORLDS - 1;
        transform.FindChild("btnLeft").GetComponent<Button>().interactable = MapLevels.CurrentWorld > 0;
    }

    public void MoveLeft()
    {
        if (MapLevels.CurrentWorld > 0)
        {
            // The guard above already keeps the result within 0..TOTLAL_WORLDS-1.
            MapLevels.CurrentWorld = Math.Max(0, Math.Min(Constants.TOTLAL_WORLDS - 1, MapLevels.CurrentWorld - 1));

            SetTitleAndBg();
        }
    }

    public void MoveRight()
    {
        if (MapLevels.CurrentWorld < Constants.TOTLAL_WORLDS - 1)
        {
            MapLevels.CurrentWorld = Math.Max(0, Math.Min(Constants.TOTLAL_WORLDS - 1, MapLevels.CurrentWorld + 1));

            SetTitleAndBg();
        }
    }

    /// <summary>
    /// Plays the animation and sound only when a previous world exists, then MoveLeft redraws the
    /// screen.
    /// </summary>
    public void LeftClick()
    {
        if (MapLevels.CurrentWorld > 0)
        {
            var anim = transform.FindChild("WorldPreview").GetComponent<Animation>();
            anim.Stop();
            anim.Play("WorldChangeRight");

            AudioAssistant.Shot("SwapFailed");

            MoveLeft();
        }
    }

    /// <summary>
    /// Plays the animation and sound only when a next world exists, then MoveRight redraws the
    /// screen.
    /// </summary>
    public void RightClick()
    {
        if (MapLevels.CurrentWorld < Constants.TOTLAL_WORLDS - 1)
        {
            var anim = transform.FindChild("WorldPreview").GetComponent<Animation>();
            anim.Stop();
            anim.Play("WorldChangeLeft");

            AudioAssistant.Shot("SwapFailed");

            MoveRight();
        }
    }
}
