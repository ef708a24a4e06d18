/*
 * When showText is called, shows the localized text for key on the hint scroll found by the
 * "Pergamino" tag.
 */
using UnityEngine;
using DG.Tweening;
using I2.Loc;

public class ShowText : MonoBehaviour
{

    public string key;
     
    
    private TextController hintController;

    

    void Awake()
    {
        if (hintController == null)
        {
            hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        }
        
    }

    void showText()
    {
        hintController.ShowHints(LocalizationManager.GetTermTranslation(key));
    }
}
