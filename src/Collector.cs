/*
 * Keeps a short queue of cells beside the grid edge, where index 0 is the next to fire. Update
 * tops the queue up by one cell per frame until it holds cellsCount. Fire moves the front cell
 * onto the adjacent empty board square. Receive takes back cells that slide off the board, pushes
 * them to the front and destroys the one pushed past the end.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Collector : MonoBehaviour {	
	public Vector2 areaPoint;

	private GameObject _cellPrefab;
	private Vector2 _direction;
	private List<GameObject> _cells;

	public int cellsCount = 2;

	// Use this for initialization
	void Start () {		
	}

	public void Initialize(Vector2 collectorDirection, GameObject collectorCellPrefab, Vector2 areaPoint){
		this.areaPoint = areaPoint;
		_cells = new List<GameObject> ();

		_cellPrefab = collectorCellPrefab;
		_direction = collectorDirection;
	}

	/// <summary>
	/// Stacks cells back from the collector, against its direction, by 0.35 of a cell per index:
	/// with direction (1, 0), index 2 sits 0.7 cell widths to the left. z rises with index,
	/// starting at -cellsCount for the front cell.
	/// </summary>
	private Vector3 GetCellPosition(int index){
		float cof = 0.35f;
		Vector2 position = new Vector2(transform.position.x, transform.position.y) - new Vector2(_direction.x * (Constants.CELL_SIZE.x * cof), _direction.y * (Constants.CELL_SIZE.y * cof)) * index;
		return new Vector3 (position.x, position.y, (cellsCount * -1) + index);
	}

	private void UpdateCellPosition(){
		for (int i = 0; i < _cells.Count; i++) {
			Cell cell = _cells [i].GetComponent<Cell> ();
			cell.newPosition = GetCellPosition(i);
		}
	}

	/// <summary>
	/// Recolors the first count cells; a count of 0 or less never reaches zero, so every queued
	/// cell is recolored.
	/// </summary>
	public void ReInit(int count = 1){
		foreach (GameObject cell in _cells) {
			cell.GetComponent<Cell> ().SetColor(GameUtils.GetRandom (0, World.colors), false);
			count--;
			if (count == 0)
				break;
		}
	}

	public void GenerateCell(int color = -1){
		if (_cells.Count < cellsCount) {
			if (color < 0) {
				color = GameUtils.GetRandom (0, World.colors);
			}
			GameObject cell = Instantiate (_cellPrefab);
			cell.transform.SetParent (World.levelArea.transform, false);
			Cell c = cell.GetComponent<Cell> ();
			// About one new cell in 300 is created as an ultimate cell.
			c.Initialize (_direction, this, GetCellPosition (_cells.Count), color, false, false, GameUtils.GetRandom(0, 300) == 50);
			_cells.Add (cell);

			UpdateCellPosition ();
		}
	}

	/// <summary>
	/// Expects a full queue: after the insert, the extra cell sits at index cellsCount and is
	/// destroyed. Ultimate cells are destroyed instead of being queued.
	/// </summary>
	public void Receive(GameObject cell){
		if (!cell.GetComponent<Cell>().isUltimate) {
			Cell c = cell.GetComponent<Cell> ();
			c.collector = this;
			c.direction = _direction;
			_cells.Insert (0, cell);

			GameObject destroyCell = _cells [cellsCount];
			DestroyObject (destroyCell);
			_cells.RemoveAt (cellsCount);
		
			UpdateCellPosition ();
			AudioAssistant.Shot ("SwapSuccess");
		} else {
			DestroyObject (cell);
		}
	}

	public void Fire(){
		bool canFire = false;

		// A horizontal collector checks its row and a vertical one its column. Firing needs at
		// least one cell in that line and a free first square.
		if (_direction.x != 0) {
			for (int i = 0; i < World.WorldSize.x; i++) {
				if (World.area [i, (int)areaPoint.y] != null) {
					canFire = true;
					break;
				}
			}
		} else {
			for (int i = 0; i < World.WorldSize.y; i++) {
				if (World.area [(int)areaPoint.x, i] != null) {
					canFire = true;
					break;
				}
			}
		}

		if (canFire) {
			Vector2 firstAreaPoint = areaPoint + _direction;

			if (World.area [(int)firstAreaPoint.x, (int)firstAreaPoint.y] == null) {
				Vector2 areaPosition = GameUtils.GetAreaPosition ((int)firstAreaPoint.x, (int)firstAreaPoint.y);

				GameObject cell = _cells [0];				
				_cells.Remove (cell);
				Cell firstCell = cell.GetComponent<Cell> ();
				firstCell.collector = null;				
				// Setting areaLocation here also plays the jump on the network tile under the
				// landing square.
				firstCell.areaLocation = firstAreaPoint;
				firstCell.newPosition = new Vector3 (areaPosition.x, areaPosition.y, 0);
				World.area [(int)firstAreaPoint.x, (int)firstAreaPoint.y] = cell;
				World.shots++;

				GenerateCell ();

				AudioAssistant.Shot ("Shoot");
			}
		}
	}

	// Update is called once per frame
	void Update () {		
		GenerateCell ();
	}
}
