/// <summary>
/// Game state values; TRAIN_SELECTION is the one passed with train purchase requests.
/// </summary>
public enum GAME_STATE {

	TRAIN_SELECTION
}
