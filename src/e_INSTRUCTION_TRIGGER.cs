//list of triggers in which player has to take action and complete the level
public enum e_INSTRUCTION_TRIGGER{
	
	SpeedTrigger,
	ChangeDirectionLeft_Trigger,
	ChangeDirectionRight_Trigger,
	HornTrigger,
	StationStopTrigger,
	AITrainSignalTrigger,
	NoTrigger//no evaluation for this trigger
}
