/*
 * Sprite set for one cell color: a plain sprite, one sprite per direction, and the score popup
 * color.
 */
using UnityEngine;

public class CellPreset : MonoBehaviour {
	public Sprite defaultSprite;
    public Sprite leftSprite;
    public Sprite rightSprite;
    public Sprite topSprite;
    public Sprite bottomSprite;

	public Color scoreColor = Color.blue;
}
