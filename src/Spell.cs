/*
 * Drives a pointer-following spell icon, either a brush or a hammer, that acts on a Cell of
 * World.area. SetType picks the kind and its sprite, then RunSpell applies it to a cell, scaling
 * the effect by the level read from GameStatus and spending one charge only when the effect
 * happens. The brush collects differently colored neighbors through GetCell and repaints a random
 * subset to the target's color. The icon removes itself on the next touch or left press.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class Spell : MonoBehaviour {

    /// <summary>
    /// Not serialized by Unity, so it starts as BRUSH until SetType changes it.
    /// </summary>
    [NonSerialized]
    public SpellType spellType = SpellType.BRUSH;

    public Sprite brush;
    public Sprite hammer;

    public enum SpellType
    {
        BRUSH,
        HAMMER
    };

    public GameObject explosion1Prefab;

    private Vector3 offset;

	// Use this for initialization
	void Start () 
    {
	    // Places the icon to the lower right of the pointer; a pointer at (2, 1) puts it at (2.3,
	    // 0.7).
	    this.offset=new Vector3(0.3f,-0.3f,0f);
	}
	
	// Update is called once per frame
	void Update () 
    {
        Vector3 pos = Camera.main.ScreenToWorldPoint(Input.mousePosition);        
        // Same depth as the explosion effects spawned in RunSpell.
        pos.z = -5f;
        transform.position = pos + offset;        
        
        // Any touch, or a left press this frame, removes the icon, so it lasts until the next tap
        // or click.
        if (Input.touchCount > 0 || Input.GetMouseButtonDown(0))
        {
            DestroyObject(transform.gameObject);
        }
	}

    public void SetColor(int x, int y, int color)
    {
        // Bounds and null checks let callers pass coordinates off the grid edge.
        if (x >= 0 && x < World.area.GetLength(0) && y >= 0 && y < World.area.GetLength(1) && World.area[x, y] != null)
        {
            Cell cell = World.area[x, y].GetComponent<Cell>();
            if (!cell.isStoun)
            {                    
                cell.SetColor(color, false);                
                cell.direction = new Vector2(0, 0);
            }
        }
    }

    /// <summary>
    /// Adds the cell at (x, y) to cells only when it is on the grid, present, has a Cell, is not
    /// isStoun and has a color other than color.
    /// </summary>
    public Cell GetCell(int x, int y, List<Cell> cells, int color)
    {
        if (x >= 0 && x < World.area.GetLength(0) && y >= 0 && y < World.area.GetLength(1) && World.area[x, y] != null)
        {
            Cell cell = World.area[x, y].GetComponent<Cell>();                      
            if (cell != null && !cell.isStoun)
            {
                if (cell.cellColor != color)
                {
                    cells.Add(cell);
                }
            }
        }

        return null;
    }

	public void RunSpell(Cell cell)
    {
        switch (spellType)
        {
            // молоток
            case SpellType.HAMMER:
                // Boss places are skipped entirely: no level change, charge, achievement or sound.
                if (!cell.isBossPlace)
                {
                    // Level 2 lowers Level by 2, level 3 sets it to 0, any other level lowers it
                    // by 1; a level 2 hit on Level 5 leaves 3.
                    switch (GameStatus.GetHammerSpellLevel())
                    {
                        case 2:
                            cell.Level -= 2;
                            break;
                        case 3:
                            cell.Level = 0;
                            break;
                        default:
                            cell.Level--;
                            break;
                    }

                    Achivement.Complete(AchivementType.USE_HAMMER);

                    Instantiate(explosion1Prefab, new Vector3(cell.transform.position.x, cell.transform.position.y, -5), new Quaternion());                    
                    GameStatus.SetHammerSpell(GameStatus.GetHammerSpell() - 1);
                    AudioAssistant.Shot("BombCrush");
                }

                break;

            // кисть
            case SpellType.BRUSH:
                if (!cell.isStoun)
                {                                      
                    cell.direction = Vector3.zero;

                    List<Cell> list = new List<Cell>();
                    // The eight surrounding cells, orthogonal first, then diagonal, are the
                    // repaint candidates.
                    GetCell((int)cell.areaLocation.x - 1, (int)cell.areaLocation.y, list, cell.cellColor);
                    GetCell((int)cell.areaLocation.x + 1, (int)cell.areaLocation.y, list, cell.cellColor);
                    GetCell((int)cell.areaLocation.x, (int)cell.areaLocation.y - 1, list, cell.cellColor);
                    GetCell((int)cell.areaLocation.x, (int)cell.areaLocation.y + 1, list, cell.cellColor);
                    GetCell((int)cell.areaLocation.x - 1, (int)cell.areaLocation.y - 1, list, cell.cellColor);
                    GetCell((int)cell.areaLocation.x + 1, (int)cell.areaLocation.y - 1, list, cell.cellColor);
                    GetCell((int)cell.areaLocation.x - 1, (int)cell.areaLocation.y + 1, list, cell.cellColor);
                    GetCell((int)cell.areaLocation.x + 1, (int)cell.areaLocation.y + 1, list, cell.cellColor);

                    // Brush level sets how many neighbors may be repainted: 4 at level 2, 8 at
                    // level 3, otherwise 2.
                    int count = 2;
                    switch (GameStatus.GetBrushSpellLevel())
                    {
                        case 2:
                            count = 4;
                            break;
                        case 3:
                            count = 8;
                            break;
                        default:
                            count = 2;
                            break;
                    }

                    // With no differing neighbor nothing happens and no charge is spent.
                    if (list.Count > 0)
                    {
                        // Picks random neighbors without repeats and stops early when none remain;
                        // count 4 with 3 candidates repaints all 3.
                        for (int i = count -1; i >= 0; i--)
                        {
                            int num = GameUtils.GetRandom(0, list.Count);
                            Cell c = list[num];
                            c.SetColor(cell.cellColor, false);                                                      
                            c.direction = Vector2.zero;
                            list.RemoveAt(num);
                            if (list.Count == 0)
                                break;
                        }

                        Instantiate(explosion1Prefab, new Vector3(cell.transform.position.x, cell.transform.position.y, -5), new Quaternion());
                        Achivement.Complete(AchivementType.USE_BRUSH);
                        GameStatus.SetBrushSpell(GameStatus.GetBrushSpell() - 1);
                        AudioAssistant.Shot("TargetIsReached");
                    }
                }
                break;
        }
	}

    /// <summary>
    /// Stores the kind and swaps the sprite to match; RunSpell uses whatever kind was set last.
    /// </summary>
    public void SetType(SpellType _spellType)
    {
        spellType = _spellType;
        switch (spellType)
        {
            case SpellType.BRUSH:
                transform.GetComponent<SpriteRenderer>().sprite = brush;
                break;
            case SpellType.HAMMER:
                transform.GetComponent<SpriteRenderer>().sprite = hammer;
                break;
        }
    }

}
