/*
 * Runs one colored tile. The tile is either queued in a Collector or sliding across the World.area
 * grid one square at a time in its direction. Collector.Fire hands a cell to the board; Update
 * then advances its grid slot and eases its transform toward newPosition, and a cell that steps
 * off the edge goes to the collector keyed by that off-grid square. Hits lower Level, which awards
 * score and thaws neighbors; at zero it pays any bonus and calls Destroy. The GameObject itself is
 * removed only after the shrink animation finishes, and iced cells stop moving while periodically
 * spreading ice to a random neighbor.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class Cell : MonoBehaviour {
	public List<GameObject> cellPresets;

	public Sprite bonusBrush;
	public Sprite bonusHammer;
	public Sprite bonusMix;
	public Sprite bonusGems;
	public Sprite stoun;
	public Sprite ultimate;
	public Sprite bossPlace;
	
	public GameObject chainPrefab;
	public GameObject icePrefab;
	public GameObject scorePrefab;
	public GameObject coinsPrefab;
	public GameObject explosionPrefab;

	public bool isFocused;
	public bool isStoun;
	public bool isUltimate;
	public bool isBossPlace;

	public AnimationClip FadeIn;
	public AnimationClip Minimizing;
	public AnimationClip Jump;

	public Collector collector;
	public Vector2 direction;

	public Vector3 newPosition;

	public long lastCheck;
	public bool needRemove;

	/// <summary>
	/// Index into cellPresets; Initialize and SetColor also copy it into the GameObject name, which
	/// CheckIce compares.
	/// </summary>
	public int cellColor;

	private Animation anim;

	/// <summary>
	/// Starts at MinValue, so the time check in IsMoved fails until the cell has moved at least
	/// once.
	/// </summary>
	public DateTime lastMove = DateTime.MinValue;
	private Vector2 _areaLocation;

	private Color highLight = new Color(0.8f, 0.8f, 0.8f);
	private Vector2 tempLocation = Vector2.zero;

	private GameObject chain;
	private GameObject boss;
	private Transform bonus;

	public BonusType bonusType = BonusType.None;

	private int level = 1;

	private GameObject ice;
	private bool _iced;
	private float iced_time = Constants.ICE_TIME_SEC;

	/// <summary>
	/// Storing a location inside World.network's bounds also plays that network tile's jump; the
	/// (-1, -1) set by Initialize falls outside and triggers nothing.
	/// </summary>
	public Vector2 areaLocation {
		get { 
			return _areaLocation;
		}
		set{
			_areaLocation = value;
			if (_areaLocation.x >= 0 && 
				_areaLocation.x < World.network.GetLength (0) && 
				_areaLocation.y >= 0 && 
				_areaLocation.y < World.network.GetLength (1)) {
				World.network [(int)_areaLocation.x, (int)_areaLocation.y].transform.GetComponent<Network> ().JumpNetwork ();
			}
		}
	}

	/// <summary>
	/// True while the cell has a direction and is either still short of newPosition or moved within
	/// the last CHECK_TIMESLEEP_MLS milliseconds.
	/// </summary>
	public bool IsMoved {
		get{ 
			bool result = false;

			if (direction.x != 0 || direction.y != 0) {
				if (newPosition != transform.position || (DateTime.Now - lastMove).TotalMilliseconds < Constants.CHECK_TIMESLEEP_MLS)
					result = true;
			}
			
			return result;
		}
	}

	public int Level {
		get{			
			return level;
		}
		set{
			// An iced cell absorbs the hit: the ice breaks and the level stays as it was.
			if (Iced) {
				Iced = false;
				AudioAssistant.Shot ("SwapFailed");
			} else {
				// Any decrease, whatever its size, pays one reward: 25 on a boss place, otherwise
				// CELL_LEVEL_PRICE plus the current combos, added to both scores and kongFill.
				if (level > value) {
					int levelPrice = isBossPlace ? 25 : (Constants.CELL_LEVEL_PRICE + World.combos);
					Instantiate (
						coinsPrefab, 
						new Vector3 (transform.position.x, transform.position.y, -5), 
						new Quaternion ()
					);
					GameObject popup = Instantiate (
						scorePrefab, 
						transform.position, 
						new Quaternion ()
					);
					popup.transform.FindChild ("PopupScores").GetComponent<PopupScore> ().SetColor (cellPresets [cellColor].GetComponent<CellPreset> ().scoreColor, "+" + levelPrice);
					World.scores += levelPrice;
					World.kongFill += levelPrice;

					CheckIce ((int)areaLocation.x, (int)areaLocation.y);
					Instantiate (
						explosionPrefab, 
						new Vector3 (transform.position.x, transform.position.y, -5), 
						new Quaternion ()
					);
				}

				// Clamped to 0..3, so dropping a level-1 cell by 3 ends at 0 rather than -2.
				level = Math.Max (0, Math.Min (3, value));

				// The needRemove check keeps a cell that is already shrinking from paying its
				// bonus a second time.
				if (level <= 0 && !needRemove) {
					switch (bonusType) {
					case BonusType.Brush:
						AudioAssistant.Shot ("Bonus");
						GameStatus.SetBrushSpell (GameStatus.GetBrushSpell () + 1);
						break;
					case BonusType.Hammer:
						AudioAssistant.Shot ("Bonus");
						GameStatus.SetHammerSpell (GameStatus.GetHammerSpell () + 1);
						break;
					case BonusType.Mix:
						AudioAssistant.Shot ("Bonus");
						GameStatus.SetMixSpell (GameStatus.GetMixSpell () + 1);
						break;
					case BonusType.Gems:
						AudioAssistant.Shot ("Bonus");
						GameStatus.SetGems (GameStatus.GetGems () + 1);
						break;
					default:
						break;
					}

					GameObject.Find ("World").GetComponent <World> ().ShowPlusBonus (bonusType);

					Destroy ();
				}
				LevelUpdate ();
			}
		}
	}

	/// <summary>
	/// Level 1 shows no chain links, level 2 shows chain1, and level 3 shows both.
	/// </summary>
	public void LevelUpdate(){
		if (chain != null) {			
			chain.transform.FindChild ("chain1").gameObject.SetActive (level > 1);
			chain.transform.FindChild ("chain2").gameObject.SetActive (level > 2);
		}
	}

	/// <summary>
	/// Setting true reuses an existing ice object and moves it onto this cell as a child; setting
	/// false destroys it.
	/// </summary>
	public bool Iced {
		get {
			return _iced;
		}
		set {			
			_iced = value;
			if (_iced) {
				if (ice == null) {
					ice = Instantiate (icePrefab);
				}
				ice.transform.position = transform.position;
				ice.transform.SetParent (transform);
				
			} else if (ice != null) {
				DestroyObject (ice);
			}
		}
	}

	/// <summary>
	/// Counts iced_time down on each call. Once it is below zero, it freezes the neighbor in the
	/// direction chosen by GetRandom(0, 4), if that square holds a cell, and restarts the timer.
	/// </summary>
	private void UpdateIce () {
		if (Iced) {
			if (iced_time < 0) {				
				switch (GameUtils.GetRandom(0, 4)) {
					case 0:
						if ((int)areaLocation.x - 1 >=0) {
							if(World.area[(int)areaLocation.x - 1, (int)areaLocation.y] != null){
								World.area[(int)areaLocation.x - 1, (int)areaLocation.y].GetComponent<Cell>().Iced = true;
							}
						}
						break;
					case 1:
						if ((int)areaLocation.y - 1 >=0) {
							if(World.area[(int)areaLocation.x, (int)areaLocation.y - 1] != null){
								World.area[(int)areaLocation.x, (int)areaLocation.y - 1].GetComponent<Cell>().Iced = true;
							}
						}
						break;
					case 2:
						if ((int)areaLocation.x + 1 < World.area.GetLength(0)) {
							if(World.area[(int)areaLocation.x + 1, (int)areaLocation.y] != null){
								World.area[(int)areaLocation.x + 1, (int)areaLocation.y].GetComponent<Cell>().Iced = true;
							}
						}
						break;
					case 3:
						if ((int)areaLocation.y + 1 < World.area.GetLength(1))  {
							if(World.area[(int)areaLocation.x, (int)areaLocation.y + 1] != null){
								World.area[(int)areaLocation.x, (int)areaLocation.y + 1].GetComponent<Cell>().Iced = true;
							}
						}
						break;
				}
				iced_time = Constants.ICE_TIME_SEC;
			} else {
				iced_time -= Time.fixedDeltaTime;
			}
		}
	}

	/// <summary>
	/// Thaws the four orthogonal neighbors of (x, y). Cell names are their color number, so
	/// neighbors of this cell's color are skipped: a cell named "2" leaves adjacent "2" cells
	/// frozen.
	/// </summary>
	private void CheckIce (int x, int y) {
		if (x - 1 >=0) {
			if(World.area[x - 1, y] != null && transform.name != World.area[x - 1, y].name){
				if(World.area[x - 1, y].GetComponent<Cell>().Iced){
					World.area[x - 1, y].GetComponent<Cell>().Iced = false;
				}
			}
		}

		if (x + 1 < World.area.GetLength(0)) {
			if(World.area[x + 1, y] != null && transform.name != World.area[x + 1, y].name){
				if(World.area[x + 1, y].GetComponent<Cell>().Iced){
					World.area[x + 1, y].GetComponent<Cell>().Iced = false;
				}
			}
		}

		if (y - 1 >=0) {
			if(World.area[x, y - 1] != null && transform.name != World.area[x, y - 1].name){
				if(World.area[x, y - 1].GetComponent<Cell>().Iced){
					World.area[x, y - 1].GetComponent<Cell>().Iced = false;
				}
			}
		}

		if (y + 1 < World.area.GetLength(1))  {
			if(World.area[x, y + 1] != null && transform.name != World.area[x, y + 1].name){
				if(World.area[x, y + 1].GetComponent<Cell>().Iced){
					World.area[x, y + 1].GetComponent<Cell>().Iced = false;
				}
			}
		}
	}
	
	/// <summary>
	/// Ultimate and boss-place cells are forced to stoun, and a boss place never moves because its
	/// direction is zeroed.
	/// </summary>
	public void Initialize(Vector2 cellDirection, Collector collector, Vector3 position, int color, bool isstoun, bool _isBossPlace = false, bool _isUltimate = false){
		
		cellColor = color;
		isStoun = isstoun;
		name = cellColor.ToString ();
		transform.position = position;
		newPosition = position;
		direction = cellDirection;
		isBossPlace = _isBossPlace;
		isUltimate = _isUltimate;
		this.collector = collector;

		if(isUltimate){
			isStoun = true;
		}

		if (isBossPlace) {
			direction = Vector2.zero;
			isStoun = true;
		}

		bonus = transform.FindChild ("Bonus");

		// Only a plain cell with a Bonus child can carry a bonus, and only when GetRandom(0, 300)
		// returns 10.
		if (bonus != null &&!isBossPlace && !isstoun && !isUltimate && GameUtils.GetRandom(0, 300) == 10) {
			switch (GameUtils.GetRandom(0, 4)) {
			    case 0:
				bonusType = BonusType.Brush;
				bonus.GetComponent<SpriteRenderer> ().sprite = bonusBrush;
				break;
			    case 1:
				bonusType = BonusType.Hammer;
				bonus.GetComponent<SpriteRenderer> ().sprite = bonusHammer;
				break;
			case 2:
				bonusType = BonusType.Mix;
				bonus.GetComponent<SpriteRenderer> ().sprite = bonusMix;
				break;
			case 3:
				bonusType = BonusType.Gems;
				bonus.GetComponent<SpriteRenderer> ().sprite = bonusGems;
				break;
			}
			bonus.gameObject.SetActive (true);
		} else {
			bonusType = BonusType.None;
		}

		this.areaLocation = new Vector2 (-1, -1);

		SetSprite();
	}

	/// <summary>
	/// Uses anim, which Start assigns, so this can only be called after Start has run.
	/// </summary>
	public void SetColor(int color, bool isstoun = false){
		cellColor = color;
		isStoun = isstoun;
		anim.Play (FadeIn.name);
		name = cellColor.ToString ();
		SetSprite();
	}

	// Use this for initialization
	void Start () {
		// Registers the three clips by name so later Play calls can find them, then attaches a
		// chain child whose links LevelUpdate toggles.
		lastCheck = DateTime.Now.Ticks;
		anim = transform.GetComponent<Animation> ();
		anim.AddClip (FadeIn, FadeIn.name);
		anim.AddClip (Minimizing, Minimizing.name);
		anim.AddClip (Jump, Jump.name);
		anim.Play (FadeIn.name);

		chain = Instantiate (chainPrefab);
		chain.transform.position = transform.position;
		chain.transform.SetParent(transform);

		this.LevelUpdate ();
	}

	/// <summary>
	/// Only flags the cell and starts the shrink; Update destroys the GameObject once that
	/// animation ends. Board cells free their grid slot at once so others can move in, while queued
	/// cells keep their place in the collector.
	/// </summary>
	public void Destroy(){
		if (!needRemove) {
			needRemove = true;
			anim.Play (Minimizing.name);

			if (collector == null) {
				World.area [(int)areaLocation.x, (int)areaLocation.y] = null;
			}
		}
	}

	void OnMouseEnter() {
		isFocused = true;
	}

	void OnMouseExit() {
		isFocused = false;
	}

	/// <summary>
	/// A queued cell fires its collector; a board cell replays its fade-in and, if a spell is
	/// armed, applies that spell to this cell.
	/// </summary>
	void OnMouseDown() {
		if (collector != null) {
			collector.Fire ();
		} else {
			anim.Play (FadeIn.name);

			if (World.spell != null) {						
				World.spell.GetComponent<Spell> ().RunSpell (this);
			}
		}
	}

	Vector2 tempDirection = new Vector2(-100, -100);
	bool tempIsStoun;
	/// <summary>
	/// Picks the direction sprite for moving cells and the plain sprite for still ones; Update
	/// calls this every frame, so state changes show at once.
	/// </summary>
	private void SetSprite(){
		if (direction != Vector2.zero) {
			GetComponent<SpriteRenderer>().sprite = GetDirectionSprite();
		} else {
			GetComponent<SpriteRenderer>().sprite = GetDefaultSprite();
		}

		tempDirection = direction;
		tempIsStoun = isStoun;
	}

	// Update is called once per frame
	void Update () {
		// Grid stepping applies only to board cells that have a direction and are neither removing
		// nor iced.
		if (collector == null) {
			if (direction.x != 0 || direction.y != 0) {
				if (!needRemove && !Iced) {
					tempLocation = areaLocation + direction;
					
					// Stepping past the grid edge gives an off-grid coordinate such as (-1, 3),
					// which keys World.colectors to the collector there; the cell leaves the grid
					// and switches to its plain sprite.
					if (tempLocation.x < 0 || tempLocation.x >= (int)World.WorldSize.x || tempLocation.y < 0 || tempLocation.y >= (int)World.WorldSize.y) {
						World.colectors [tempLocation].Receive (transform.gameObject);
						World.area [(int)areaLocation.x, (int)areaLocation.y] = null;
						GetComponent<SpriteRenderer>().sprite = GetDefaultSprite();
					} else {					
						// An ultimate cell facing an occupied square destroys itself against stoun
						// or boss places. Otherwise it lowers that cell's Level by one on each
						// Update in which the cell is still there.
						if(isUltimate && World.area [(int)tempLocation.x, (int)tempLocation.y] != null){
							Cell c = World.area [(int)tempLocation.x, (int)tempLocation.y].GetComponent<Cell>();
							if(c.isStoun || c.isBossPlace) {
								Destroy();
							} else {
								c.Level--;
							}
						}

						// The slot advances only when the next square is free and the cell is
						// within CELL_SPEED of its current target on both axes, so it moves one
						// square at a time and never runs ahead of its sprite.
						if (World.area [(int)tempLocation.x, (int)tempLocation.y] == null) {
							if (Math.Abs(newPosition.x - transform.position.x) < Constants.CELL_SPEED) {
								if (Math.Abs(newPosition.y - transform.position.y) < Constants.CELL_SPEED) {
									int x = (int)tempLocation.x;
									int y = (int)tempLocation.y;
									
									World.area [(int)areaLocation.x, (int)areaLocation.y] = null;							
									World.area [x, y] = transform.gameObject;										
									areaLocation = new Vector2 (x, y);
									newPosition = GameUtils.GetAreaPosition(x, y);
								}
							}
						}
					}
				}
			}
		}

		// Eases toward newPosition at CELL_SPEED for moving cells or 0.05 otherwise, snapping once
		// within one step on both axes. At speed 0.05, a cell 0.03 away on each axis snaps;
		// lastMove feeds IsMoved.
		if (newPosition != transform.position && !needRemove) {
			float speed = (direction != Vector2.zero) ? Constants.CELL_SPEED : 0.05f;
			bool arrived = false;
						
			if (Math.Abs(newPosition.x - transform.position.x) < speed) {
				if (Math.Abs(newPosition.y - transform.position.y) < speed) {
					transform.position = newPosition;								
					arrived = true;
				}
			}						

			if (!arrived) {
				Vector3 vect = newPosition - transform.position;
				vect.Normalize();
				transform.position += vect * speed;
			}
			lastMove = DateTime.Now;
		}

		SetSprite();

		// While a spell is armed, every board cell except boss places keeps jumping. Otherwise
		// idle cells jump about once per 3000 frames, and ice and stoun play their own occasional
		// effects.
		if (World.spell != null && collector == null && !isBossPlace) {
			if (!anim.isPlaying) {
				anim.Play (Jump.name);
			}
		} else {		
			if (collector != null || direction == Vector2.zero && !isBossPlace) {
				if (!anim.isPlaying) {
					int rand = GameUtils.GetRandom (0, 3000);
					if (rand == 2500) {
						anim.Play (Jump.name);
					}
				}
			}

			if(ice != null && !ice.transform.GetChild(0).GetComponent<Animation>().isPlaying){
				int rand = GameUtils.GetRandom (0, 100);

				if (rand == 50) {
					ice.transform.GetChild(0).GetComponent<Animation>().Play("Ice");
				}
			}

			if (isStoun && !anim.isPlaying) {
				int rand = GameUtils.GetRandom (0, 200);

				if (rand == 50) {
					anim.Play ("Stoun");
				}
			}
		}

		// Completes Destroy: removal waits until no clip is playing, so the Minimizing shrink
		// finishes first.
		if (needRemove && !anim.isPlaying) {
			DestroyObject (transform.gameObject);
		}

		// The hover highlight appears only on queued cells, the ones a click fires.
		if (isFocused && collector != null) {
			GetComponent<SpriteRenderer> ().color = highLight;
		} else {
			GetComponent<SpriteRenderer> ().color = Color.white;
		}

		this.UpdateIce ();
	}

	/// <summary>
	/// Checks ultimate, stoun and boss place before direction, so those cells ignore their heading;
	/// a zero direction returns null, but SetSprite never calls this in that case.
	/// </summary>
	private Sprite GetDirectionSprite(){
        if (isUltimate)
            return ultimate;
        else if (isStoun)
            return stoun;
        else if (isBossPlace)
            return bossPlace;
        else if (direction.x > 0)
            return cellPresets[cellColor].GetComponent<CellPreset>().rightSprite;
        else if (direction.x < 0)
            return cellPresets[cellColor].GetComponent<CellPreset>().leftSprite;
        else if (direction.y > 0)
            return cellPresets[cellColor].GetComponent<CellPreset>().topSprite;
        else if (direction.y < 0)
            return cellPresets[cellColor].GetComponent<CellPreset>().bottomSprite;
        else
            return null;
	}

	/// <summary>
	/// Uses a different order from GetDirectionSprite: boss place beats stoun, which beats
	/// ultimate.
	/// </summary>
	private Sprite GetDefaultSprite(){
		Sprite sprite = cellPresets [cellColor].GetComponent<CellPreset> ().defaultSprite;
		if (isBossPlace) {
			sprite = bossPlace;
		} else if (isStoun) {
			sprite = stoun;
		} else if (isUltimate) {
			sprite = ultimate;
		}
		
		return sprite;
	}
}
