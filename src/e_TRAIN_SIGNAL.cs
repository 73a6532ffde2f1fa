/// <summary>
/// Train signal colours: red, green and yellow.
/// </summary>
public enum e_TRAIN_SIGNAL{
	
	Red,
	Green,
	Yellow
}
