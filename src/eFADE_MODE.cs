/// <summary>
/// Fade modes with the same two members as FADETYPE: fading in and fading out.
/// </summary>
public enum eFADE_MODE {

	FadeIn,
	fadeOut
}
