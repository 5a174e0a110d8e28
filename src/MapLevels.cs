/*
 * Builds the grid of level tiles for one page of the current world and moves between pages and
 * worlds. CurrentWorld and CurrentPage are static, so they persist across scene loads and are read
 * by Paging, Statistic and the world screens. Start chooses the page, and ShowPage destroys the
 * old tiles and spawns new ones from saved LevelInfo. Next and Back, called from buttons or a drag
 * in Update, step pages and hand off to ButtonEvents.GotoLevelsClick when the world changes.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class MapLevels : MonoBehaviour {
    public GameObject levelPrefab;
    public static int CurrentWorld = 0;

    public static int CurrentPage;

    /// <summary>
    /// The world shown last, so Start resets the page to 0 only when the world has changed.
    /// </summary>
    private static int tempWorld;
    private int row = Constants.LEVELS_ROWS;
    private int col = Constants.LEVELS_COLUMNS;

    private int pages;
    private int levelsPerPage;
    private float horizontalDiv = 1.5f;
    private float verticalDiv = 1.5f;
    private float pageDiv = .25f;
    private List<GameObject> levels;
    private List<GameObject> paging;
    private Vector3 levelsTopLeft = Vector3.zero;
    private Vector3 levelsOffset = Vector3.zero;
    private float pagingYOffset = 1.8f;

    private int levelsIdOffset;

	// Use this for initialization
	void Start () {
        if (tempWorld != CurrentWorld)
        {
            tempWorld = CurrentWorld;

            CurrentPage = 0;
        }

        // Level ids are global: world w owns ids w * TOTAL_LEVELS through (w + 1) * TOTAL_LEVELS -
        // 1.
        levelsIdOffset = CurrentWorld * Constants.TOTAL_LEVELS;

        levels = new List<GameObject>();

        levelsPerPage = row * col;
        // Integer division, so pages counts only full pages.
        pages = Constants.TOTAL_LEVELS / levelsPerPage;

        // Subtracted from each grid position to centre the grid; with 4 columns the x offset is 2
        // * 1.5 = 3, placing columns at -3, -1.5, 0 and 1.5.
        levelsTopLeft = new Vector3((col / 2) * horizontalDiv, (row / 2) * verticalDiv * -1f + .4f, 0);

        // After a win in this world, opens the page holding the next level: local index 11 with 12
        // tiles per page gives (11 + 1) / 12 = page 1.
        ShowPage((World.CurrentLevel - levelsIdOffset > 0 && World.IsWin) ? (World.CurrentLevel - levelsIdOffset + 1) / levelsPerPage : CurrentPage);
    }

    private void ShowPage(int page)
    {
        // Clamps to 0..pages-1 and writes the result back to CurrentPage, which undoes overshoots
        // from Next and Back.
        page = Math.Min(pages - 1, Math.Max(0, page));

        if (CurrentPage != page)
        {
            CurrentPage = page;
        }

        if (levels != null)
        {
            foreach (var level in levels)
            {
                DestroyObject(level);
            }
        }
        levels = new List<GameObject>();

        if (page <= pages)
        {
            var startIndex = page * levelsPerPage;
            var stopIndex = Math.Min(Constants.TOTAL_LEVELS, startIndex + levelsPerPage);
            var verticalPos = 0;
            var horizontalPos = 0;

            for (int i = startIndex; i < stopIndex; i++)
            {
                GameObject obj = Instantiate(levelPrefab);
                MapLevel ms = obj.GetComponent<MapLevel>();
                LevelInfo status = LevelInfo.LoadLevelStatus(i + levelsIdOffset);
                // For global id 0 this reads id -1, which has no saved key and loads 0 stars.
                LevelInfo prevStatus = LevelInfo.LoadLevelStatus(i + levelsIdOffset - 1);

                if (ms != null)
                {
                    ms.id = i + levelsIdOffset;
                    ms.stars = status.stars;

                    // Playable if it is global level 0, already has stars, or the previous global
                    // level has stars, so clearing a world's last level unlocks the next world's
                    // first.
                    ms.isEnabled = i + levelsIdOffset == 0 || status.stars > 0 || prevStatus.stars > 0;
                    ms.UpdateStatus();
                }

                obj.transform.SetParent(transform);
                obj.transform.position = new Vector3(horizontalPos * horizontalDiv, verticalPos * verticalDiv * -1f, 0) - levelsTopLeft;

                levels.Add(obj);

                // Tiles fill row by row, wrapping to the next row after col tiles.
                horizontalPos++;
                if (horizontalPos >= col)
                {
                    horizontalPos = 0;
                    verticalPos++;
                }
            }
        }
    }

    public void Next()
    {
        AudioAssistant.Shot("SwapFailed");
        CurrentPage++;

        var lastLevelId = Constants.TOTAL_LEVELS * (CurrentWorld + 1) - 1;
        // Past the last page, it moves to the next world only if the current world's last level
        // has stars; otherwise ShowPage clamps back to the last page.
        if (CurrentPage >= pages && CurrentWorld < Constants.TOTLAL_WORLDS - 1)
        {
            if (lastLevelId < 0 || LevelInfo.LoadLevelStatus(lastLevelId).stars != 0)
            {
                CurrentPage = 0;
                CurrentWorld++;
                tempWorld = CurrentWorld;

                GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().GotoLevelsClick();
                return;
            }
        }

        ShowPage(CurrentPage);
    }

    public void Back()
    {
        AudioAssistant.Shot("SwapFailed");
        // Before page 0, it moves to the previous world's last page with no lock check; in world
        // 0, ShowPage clamps -1 back to 0.
        CurrentPage--;
        if (CurrentPage < 0 && CurrentWorld > 0)
        {
            CurrentPage = pages - 1;
            CurrentWorld--;
            tempWorld = CurrentWorld;

            GameObject.Find("Gui").transform.FindChild("ButtonEvents").GetComponent<ButtonEvents>().GotoLevelsClick();
        }
        else
        {
            ShowPage(CurrentPage);
        }
    }

    Vector3 oldpos = Vector3.zero;
    bool changed = false;
    /// <summary>
    /// A horizontal drag of more than 250 pixels while held turns one page: leftward calls Next and
    /// rightward calls Back. changed allows one turn per press, and oldpos of zero means no drag
    /// start is stored.
    /// </summary>
    void Update()
    {
        if (Input.GetMouseButton(0))
        {
            if (!changed)
            {
                if (oldpos == Vector3.zero)
                {
                    oldpos = Input.mousePosition;
                }

                if (oldpos.x - Input.mousePosition.x > 250)
                {
                    Next();
                    oldpos = Input.mousePosition;
                    changed = true;
                }
                else if (oldpos.x - Input.mousePosition.x < -250)
                {
                    Back();
                    oldpos = Input.mousePosition;
                    changed = true;
                }
            }
        }
        else
        {
            oldpos = Vector3.zero;
            changed = false;
        }
    }
}
