/*
 * Handles two bedroom doors in the right-hand corridor. Dormitorio2 needs no item: the first click
 * opens it and saves, and later clicks fade to its scene. Dormitorio3 follows the locked-door
 * pattern keyed on the highlighted inventory item. The right item is consumed and the door flag
 * saved, a wrong item shows the guide hint, an open door leads to its scene, and a plain click on
 * the closed door plays the locked sound with a localized message. Alphas mirrors both flags onto
 * the door sprites.
 */
using UnityEngine;
using I2.Loc;

public class ControlPasilloDerecha : MonoBehaviour
{
    public tk2dSprite puertaDormitorio3;
    public tk2dSprite puertaDormitorio2;
    GameController gc;
    InventoryController iv;
    TextController hintcontroller;
    Transition tr;
    /// <summary>
    /// Index 0 plays when a door opens and index 1 on a click at a locked door.
    /// </summary>
    public AudioClip[] audios = new AudioClip[0];
    // Use this for initialization
    void Start()
    {
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        iv = InventoryController._instance;
        if (gc == null)
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        if (hintcontroller == null)
            hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        if (tr == null)
            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        Alphas();
    }

    private void AbrirDormitorio2()
    {
        // Opening and entering take two separate clicks.
        if (!gc.puertaDormitorio2)
        {
            gc.puertaDormitorio2 = true;
            GetComponent<AudioSource>().clip = audios[0];
            GetComponent<AudioSource>().Play();
            Alphas();
            gc.SaveGameStatus();
        }
        else
        {
            tr.sceneToChange = "Dormitorio2";
            tr.fadedNow = true;
        }
    }

    private void AbrirDormitorio3()
    {    
        // CurrentSelected is read before activateHighLight is checked, so it must always index a
        // valid entry of items.
        if (iv.items[iv.CurrentSelected].name == "Llave_piano_inventario" && iv.activateHighLight && !gc.puertaDormitorio3)
        {
            iv.itemsEncontrados--;
            // Removing at CurrentSelected shifts later items down one place, and the count was
            // lowered first so it can serve as the new selection.
            iv.items.RemoveAt(iv.CurrentSelected);
            // CurrentSelected is set to the new item count, the last item (0 is the empty entry).
            iv.CurrentSelected = iv.itemsEncontrados;
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            gc.puertaDormitorio3 = true;
            gc.SaveGameStatus();
            GetComponent<AudioSource>().clip = audios[0];
            GetComponent<AudioSource>().Play();
            // Game status and inventory are each saved after the change, so both reflect the
            // consumed item.
            iv.SaveInventory();
            Alphas();
        } else
        if (iv.items[iv.CurrentSelected].name != "Llave_piano_inventario" && iv.activateHighLight && !gc.puertaDormitorio3)
        {
            // A wrong item only shows the guide hint and stays in the inventory.
            GuiaController.ShowRamonHint();
        }
        else if (gc.puertaDormitorio3)
        {
            tr.sceneToChange = "Dormitorio3";
            tr.fadedNow = true;
        }
        else
        {
            // Reached only with nothing highlighted and the door still locked.
            GetComponent<AudioSource>().clip = audios[1];
            GetComponent<AudioSource>().Play();
            hintcontroller.ShowHints(LocalizationManager.GetTermTranslation("cerradaconllave"));
        }
    }

    /// <summary>
    /// Open doors are drawn white and closed ones fully transparent.
    /// </summary>
    private void Alphas()
    {
        if (gc.puertaDormitorio2)
        {
            puertaDormitorio2.color = Color.white;
        }
        else
        {
            puertaDormitorio2.color = Color.clear;
        }

        if (gc.puertaDormitorio3)
        {
            puertaDormitorio3.color = Color.white;
        }
        else
        {
            puertaDormitorio3.color = Color.clear;
        }
    }
}
