/*
 * Looks up the shared controllers. IrACarta fades to "SubCartaEsclavo" and records in
 * gc.cartaleida that the letter was read, then saves.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ControlIzqEsclavo : MonoBehaviour
{

    private TextController hintController;
    private GameController gc;
    private InventoryController iv;
    private Transition tr;

    // Use this for initialization
    void Start()
    {
        iv = InventoryController._instance;

        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }

        if (tr == null) tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        if (hintController == null) hintController = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();

        // The "Guide6" text is shown on any later Start of this scene once the letter has been
        // read, for as long as gc.Guide5 is false.
        if (gc.Guide5 == false && gc.cartaleida == true)
        {
            GuiaController.ShowGuide(I2.Loc.LocalizationManager.GetTermTranslation("Guide6"));
        }

    }

    private void IrACarta()
    {
        tr.sceneToChange = "SubCartaEsclavo";
        tr.fadedNow = true;
        gc.cartaleida = true;
        gc.SaveGameStatus();
    }
}
