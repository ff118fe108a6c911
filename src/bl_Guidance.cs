/// <summary>
/// Eight directions: four sides and four diagonals.
/// </summary>
public enum bl_Guidance
{

	Up,
	Down,
	Left,
	Right,
	LeftUp,
	RightUp,
	LeftDown,
	RightDown

}
