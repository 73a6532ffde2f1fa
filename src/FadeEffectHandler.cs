using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// While enabled, fades its Image's alpha in or out over duration seconds.
/// </summary>
public class FadeEffectHandler : MonoBehaviour {

	public eFADE_MODE fadeMode;
	public float duration = 1f;

	void Update () {
		Image image = GetComponent<Image>();
		Color c = image.color;
		float step = Time.deltaTime / duration;
		c.a = Mathf.Clamp01(c.a + (fadeMode == eFADE_MODE.FadeIn ? step : -step));
		image.color = c;
	}
}
