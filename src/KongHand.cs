/*
 * Hits an accuracy-dependent number of random, distinct board cells, skipping boss places and
 * cells already removing. Each hit cell is thawed first, so the Level setter applies the damage
 * instead of only breaking ice. Power level 2 or 3 removes that many levels and level 4 zeroes any
 * cell, stoun included; other levels remove one, and stoun cells are untouched below level 4.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class KongHand : MonoBehaviour {
	public void Activate(){		
			AudioAssistant.Shot ("Kong");
			List<Cell> cells = new List<Cell> ();
			for (int y = 0; y < World.area.GetLength(1); y++) {
				for (int x = 0; x < World.area.GetLength(0); x++) {
					if (World.area [x, y] != null) {
						Cell cell = World.area [x, y].GetComponent<Cell> ();
						if (!cell.needRemove && !cell.isBossPlace) {
							cells.Add (cell);
						}
					}
				}
			}

		// Accuracy levels other than 2, 3 or 4 fall back to the level-1 value.
		int accuracy = Constants.KONG_LVL1_ACCURACY;
		switch (GameStatus.GetKongAccuracyLevel()){
		case 2:
			accuracy = Constants.KONG_LVL2_ACCURACY;
			break;
		case 3:
			accuracy = Constants.KONG_LVL3_ACCURACY;
			break;
		case 4:
			accuracy = Constants.KONG_LVL4_ACCURACY;
			break;
		}

		for (int i = accuracy-1; i >=0; i--) {										
				// Stops early once every eligible cell has been hit.
				if (cells.Count > 0) {
					int index = GameUtils.GetRandom (0, cells.Count);
					if (cells [index] != null) {
						Cell c = cells [index];
						cells.RemoveAt (index);

						if (!c.needRemove && !c.isBossPlace) {
							c.Iced = false;
							switch (GameStatus.GetKongPowerLevel()){
								case 2:
								if (!c.isStoun)
									c.Level -= 2;
								break;
							case 3:
								if (!c.isStoun)
									c.Level -= 3;
								break;
							case 4:
								c.Level = 0;
								break;								
							default:
								if (!c.isStoun)
									c.Level -= 1;
								break;
							}
						}
					}

				} else {
					break;
				}		

		}
	}
}
