/// <summary>
/// Names the two fade directions: fading in and fading out.
/// </summary>
public enum FADETYPE {

	FadeIn,
	fadeOut
}
