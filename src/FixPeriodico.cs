/*
 * At Start, hides this object's first child when the current I2 Localization language name
 * contains "English".
 */
using UnityEngine;

public class FixPeriodico : MonoBehaviour {

    // Use this for initialization
    void Start()
    {
        if (I2.Loc.LocalizationManager.CurrentLanguage.Contains("English"))
        {
            // GetChild(0) throws if this object has no children.
            gameObject.transform.GetChild(0).gameObject.SetActive(false);
        }
    }


}
