/*
 * Once at Start, sizes the attached UI Text for Japanese (size 25, spacing 1) or any other
 * language (size 35, spacing 0.5).
 */
using TMPro;
using UnityEngine.UI;
using UnityEngine;
using I2.Loc;

public class JapaneseIntro : MonoBehaviour {

    private Text text;

    private void Start()
    {
        text = GetComponent<Text>();

        if(LocalizationManager.CurrentLanguage.Contains("Japanese"))
        {
            text.fontSize = 25;
            text.lineSpacing = 1;
        }else
        {
            text.fontSize = 35;
            text.lineSpacing = 0.5F;
        }
    }
}
