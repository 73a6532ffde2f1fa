/// <summary>
/// Camera view modes, from the initial view through the driver, station, crash and on-place views.
/// </summary>
public enum e_CAMERA_MODE {
	
	InitialView,
	FreeDoorView,
	FreeHandView,
	DriverView,
	StationView,
	CrashView,
	LevelCompleteView,
	BridgeView_1,
	TrainFullView,
	FrontView,

		OnPlaceView
	
}
