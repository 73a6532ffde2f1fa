/// <summary>
/// What a placed trigger does when entered; Exit values undo the matching Entry or Alert values.
/// </summary>
public enum eTRIGGER_STATE {
	None,
	SpeedLimiter,
	Horn,
	HornGateClose,
	DirectionChangeEnable,
	StationStop,
	DirectionChangeDisable,
	AITrainStart,
	AICarStart,
	TrainSignalAlert,//train will be stopped behind a collider-it watches for trains on the same track
	TrainSignalAlertExit,
	LeftTrainStationTrigger,
	RightTrainStationTrigger,
	StaticCameraEntry,//to change the camera mode when its inside the train
	StaticCameraExit,//revert back
	TunnelStaticCameraEntry,//to change the camera mode when its inside the train
	TunnelStaticCameraExit,//revert back
	AICharacterStart,
	MenuCameraChanger//this needed to change the menu scene camera type
}
