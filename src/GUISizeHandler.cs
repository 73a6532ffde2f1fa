/*
 * Scales a GUITexture's pixel inset once on Awake, so its texture size designed for a 1280x800
 * reference screen is stretched to the current screen.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(GUITexture))]
public class GUISizeHandler : MonoBehaviour {

    GUITexture _guiTexture;
    float screenWidth = 1280, screenHeight = 800;
    
    void Awake () {
        _guiTexture = GetComponent<GUITexture>();
        if (_guiTexture != null)
        {
            resizeTexture();
        }
    }


    private void resizeTexture()
    {
        if(_guiTexture != null && _guiTexture.texture != null)
        {
            // Keeps the inset's position and scales its size by the screen-to-reference ratio; for
            // example, a 256-pixel-wide texture on a 1920-wide screen gets 256 / 1280 * 1920 =
            // 384.
            _guiTexture.pixelInset = new Rect(
                _guiTexture.pixelInset.x,
                _guiTexture.pixelInset.y,
                _guiTexture.texture.width/ screenWidth * Screen.width,
                _guiTexture.texture.height/screenHeight * Screen.height);
        }
    }
}
