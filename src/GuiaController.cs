/*
 * Static helpers for the guide character and hint text; each call finds its scene objects by name
 * or tag.
 */
using UnityEngine;
using TMPro;
using I2.Loc;
public static class GuiaController
{

    /// <summary>
    /// Moves Personaje to local y 80 and puts the hint into the pista text; CloseGuide parks it at
    /// y 2500.
    /// </summary>
    public static void ShowGuide(string hint)
    {
        var personaje = GameObject.Find("Personaje").GetComponent<Transform>();
        personaje.localPosition = new Vector3(0, 80, -4);
        TextMeshPro texto = GameObject.Find("pista").GetComponent<TextMeshPro>();
        texto.text = hint;




    }

    public static void CloseGuide()
    {
        var personaje = GameObject.Find("Personaje").GetComponent<Transform>();
        personaje.localPosition = new Vector3(0, 2500, -4);
    }

    public static void ShowRamonHint()
    {
        TextController taptext = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        InventoryController iv = GameObject.Find("InventarioMaster").GetComponent<InventoryController>();
        iv.activateHighLight = false;
        iv.Resplandor.enabled =false;
        // The int overload of Random.Range excludes its maximum, so d is 0, 1 or 2 and one of the
        // three terms is always shown.
        int d = Random.Range(0, 3);
        if (d == 0)
        {
            taptext.ShowHints(LocalizationManager.GetTermTranslation("rnd1"));

        }
        else if (d == 1)
        {
            taptext.ShowHints(LocalizationManager.GetTermTranslation("rnd2"));

        }
        else if (d == 2)
        {
            taptext.ShowHints(LocalizationManager.GetTermTranslation("rnd3"));


        }
    }


}
