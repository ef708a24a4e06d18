/*
 * Drives the shed door and the lever pickup in one scene, reading and writing progress flags on
 * the GameController and items on the InventoryController singleton. Start finds the shared
 * controllers by name and tag, then calls Alphas so the open-door and lever sprites match the
 * saved flags. AbriPuerta picks one of four outcomes from the highlighted inventory item and the
 * door flag, and CogerPalanca adds the lever. Both persist through SaveGameStatus and then call
 * Alphas so the visuals follow the new state.
 */
using UnityEngine;
using I2.Loc;

public class AbrirPuertaCobertizo : MonoBehaviour
{
    GameController gc;
    InventoryController iv;
    Transition tr;
    TextController hintcontroller;
    public tk2dSprite puerta;
    public tk2dSprite palancaSprite;
    /// <summary>
    /// Index 0 plays when the door is opened with the item and index 1 when it is tried while
    /// locked, so both slots must be filled in the Inspector or AbriPuerta throws
    /// IndexOutOfRangeException.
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

    private void AbriPuerta()
    {
        // The item lookup runs before the highlight test, so CurrentSelected must always index a
        // valid entry of items, even when nothing is highlighted.
        if (iv.items[iv.CurrentSelected].name == "Cizalla_inventario" && iv.activateHighLight && !gc.puertaCobertizo)
        {
            // Decrement the count before removing the entry; CurrentSelected then points at the
            // new count, the last remaining item, since index 0 is the empty entry.
            iv.itemsEncontrados--;
            // Example: with itemsEncontrados at 3 and the selected item at index 2, the count
            // drops to 2, RemoveAt(2) shifts the entry at index 3 down to 2, and CurrentSelected
            // becomes 2.
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados; 
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            gc.puertaCobertizo = true;
            gc.SaveGameStatus();
            GetComponent<AudioSource>().clip = audios[0];
            GetComponent<AudioSource>().Play();
            iv.SaveInventory();
            Alphas();
        } else
        if (iv.items[iv.CurrentSelected].name != "Cizalla_inventario" && iv.activateHighLight && !gc.puertaCobertizo)
        {
            // A different item highlighted while the door is closed only shows the guide hint and
            // consumes nothing.
            GuiaController.ShowRamonHint();
        }
        else if (gc.puertaCobertizo)
        {
            // Once the door is open, a click sets the target scene first and then fadedNow on the
            // Transition fader.
            tr.sceneToChange = "Cobertizo";
            tr.fadedNow = true;
        } else
        {
            // Reached only with nothing highlighted and the door still closed.
            GetComponent<AudioSource>().clip = audios[1];
            GetComponent<AudioSource>().Play();
            hintcontroller.ShowHints(LocalizationManager.GetTermTranslation("puertacerrada1"));
        }
    }

    private void CogerPalanca()
    {
        // The palanca flag makes the pickup one-time, so later clicks do nothing and the lever is
        // never added twice.
        if (!gc.palanca)
        {
            iv.AddItems(palancaSprite.gameObject);
            palancaSprite.GetComponent<AudioSource>().Play();
            gc.palanca = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }

    /// <summary>
    /// Color.white shows a sprite and Color.clear makes it fully transparent, so the open door
    /// appears only once puertaCobertizo is set and the lever vanishes once taken.
    /// </summary>
    private void Alphas()
    {
        if (!gc.palanca)
        {
            palancaSprite.color = Color.white;
        }
        else
        {
            palancaSprite.color = Color.clear;
        }

        if (gc.puertaCobertizo)
        {
            puerta.color = Color.white;
        }
        else
        {
            puerta.color = Color.clear;
        }
    }
}
