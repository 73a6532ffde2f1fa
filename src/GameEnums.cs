/// <summary>
/// PlayerPrefs keys and the state kept across scenes.
/// </summary>
public static class GameEnums {

	public const string NoAdsDone = "NoAdsDone";
	public const string sTotalUnlockedLevels = "TotalUnlockedLevels";
	public const string TotalCoins = "TotalCoins";
	public const string PageCount_LevelSelection = "PageCount_LevelSelection";

	public static int i_CurrentTrainSelected;
	public static int iCurrentLevel;
	public static int iMenuEnableIndex;
	public static string sSceneToBeLoaded = string.Empty;
}
