/// <summary>
/// Four movement directions: up, down, left and right.
/// </summary>
public enum eMOVE_MODE {

	Up,
	Down,
	Left,
	Right
}
