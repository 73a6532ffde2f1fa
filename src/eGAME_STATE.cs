/// <summary>
/// Play states; None is used while instructions are showing.
/// </summary>
public enum eGAME_STATE {

		InitialDelay,
		StartStation,//instruction is over and the game has not begun yet
		MiddleStation,
		LastStation,
		GamePlay,//instructions are over and game is being played
		LevelComplete,
		LevelFailed,
		Pause,
		Station,//1st stop/halt
		Crash,//crash/hit
		Instruction,//level instructions played haven't been played
		ExitPopUp,
		Share,
		Rate,
		
	None//for instructions
}
