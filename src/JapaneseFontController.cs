using TMPro;
using I2.Loc;
using UnityEngine;

/// <summary>
/// Switches this TextMeshPro text between the Japanese font and the default font whenever the
/// language changes.
/// </summary>
public class JapaneseFontController : MonoBehaviour {

    private TextMeshPro text;
    private float currentSize;

    private void OnEnable()
    {
        text = GetComponent<TextMeshPro>();
        // The size set in the scene is captured on the first enable only, so repeated language
        // switches and re-enables do not shrink the text further.
        if (currentSize == 0) currentSize = text.fontSize;
        changeFont();
        // Unsubscribed in OnDisable, so a disabled object does not react to language changes.
        LocalizationManager.OnLocalizeEvent += changeFont;
    }

    private void OnDisable()
    {
        LocalizationManager.OnLocalizeEvent -= changeFont;
    }

    public void changeFont()
    {
        if(LocalizationManager.CurrentLanguage.Contains("Japanese"))
        {
            TMP_FontAsset font = Resources.Load<TMP_FontAsset>("ja SDF2");
            text.font = font;
            // 30% smaller for Japanese. Example: 40 becomes 28.
            text.fontSize = currentSize - currentSize * 0.3f;
            text.lineSpacing = 15;
        }else
        {
            TMP_FontAsset font = Resources.Load<TMP_FontAsset>("Gabriola SDF2");
            text.font = font;
            text.fontSize = currentSize;
            text.lineSpacing = -25;
        }
    }
}
