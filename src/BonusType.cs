/// <summary>
/// Lists bonus kinds, with None at zero, then gems, brush, hammer and mix.
/// </summary>
public enum BonusType {
	None = 0,
	Gems = 1,
	Brush = 2,
	Hammer = 3,
	Mix = 4,
}
