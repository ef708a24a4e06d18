/*
 * Controls the entrance door. Start finds the shared GameController, the hint scroll tagged
 * "Pergamino" and the fader tagged "Fader", then calls Alphas so the sprites match the saved door
 * flag. AbriPuerta uses the highlighted inventory item and gc.puertaEntradaMansion to choose one
 * of four outcomes: spend the key, show a hint, play the locked sound, or set the Transition's
 * target to "Recibidor" and its fadedNow flag. Unlocking saves through gc.SaveGameStatus and
 * iv.SaveInventory before Alphas refreshes the sprites.
 */
using UnityEngine;
using I2.Loc;

public class AbirPuertaEntrada : MonoBehaviour
{
    private GameController gc;
    private InventoryController iv;
    private Transition tr;
    private TextController hintcontroller;

    public tk2dSprite puerta;
    public tk2dSprite puertaOscura;

    // Use this for initialization
    void Start()
    {
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }

        iv = InventoryController._instance;
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }

        if (hintcontroller == null) hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        if (tr == null) tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();

        Alphas();
    }

    /// <summary>
    /// Index 0 holds the unlocking sound and index 1 the locked sound, so the inspector must fill
    /// at least two clips.
    /// </summary>
    public AudioClip[] audios = new AudioClip[0];

    private void AbriPuerta()
    {
        // The door unlocks only when the key is the selected, highlighted item and the door is
        // still shut. The key is then removed from the list, and the selection is set to the
        // decremented item count.
        if (iv.items[iv.CurrentSelected].name == "Llave_entrada_mansion_inventario" && iv.activateHighLight == true && gc.puertaEntradaMansion == false)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;

            gc.puertaEntradaMansion = true;

            gc.SaveGameStatus();

            puerta.GetComponent<AudioSource>().clip = audios[0];
            puerta.GetComponent<AudioSource>().Play();

            iv.SaveInventory();
            Alphas();

        }
        else if (iv.items[iv.CurrentSelected].name != "Llave_entrada_mansion_inventario" && iv.activateHighLight == true && gc.puertaEntradaMansion == false)
        {
            GuiaController.ShowRamonHint();
        }
        else if (gc.puertaEntradaMansion == true)
        {
            tr.sceneToChange = "Recibidor";
            tr.fadedNow = true;

        }
        else
        {
            puerta.GetComponent<AudioSource>().clip = audios[1];
            puerta.GetComponent<AudioSource>().Play();
            hintcontroller.ShowHints(LocalizationManager.GetTermTranslation("cerradaconllave"));
        }
    }

    private void Alphas()
    {
        if (gc.puertaEntradaMansion == true)
        {
            if(gc.palancaUsada == true)
            {
                puertaOscura.color = Color.clear;
            }
            else
            {
                puertaOscura.color = Color.white;
            }

            puerta.color = Color.white;
        }
        else
        {
            puerta.color = Color.clear;
            
        }
    }
}
