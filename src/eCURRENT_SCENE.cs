/// <summary>
/// Names four scenes: menu, train selection, level selection and gameplay.
/// </summary>
public enum eCURRENT_SCENE {

	Menu,
	TrainSelection,
	LevelSelection,
	GamePlay
}
