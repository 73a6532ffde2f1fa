/// <summary>
/// Train selection page states: either animating or with its buttons enabled.
/// </summary>
public enum e_TRAINSELECTIONPAGE_sSTATE {
	
	Animating,
	ButtonEnabled,
}
