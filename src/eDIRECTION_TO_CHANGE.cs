/// <summary>
/// A change of direction: none, left or right.
/// </summary>
public enum eDIRECTION_TO_CHANGE {

	None,
	Left,
	Right
}
