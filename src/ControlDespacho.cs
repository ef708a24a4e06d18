/*
 * Runs a room where a knife opens a sewn object to reveal a letter piece. UsarNavaja moves through
 * three stages: it uses up the highlighted knife and sets navajausada, a later click takes the
 * revealed piece into the inventory and sets papel3, and after that it does nothing. Alphas draws
 * the opened and emptied states and the letter pieces already placed, and shows the Guide3 guide
 * once all three are placed. Start syncs visuals with the saved flags and shows the Guide4 guide
 * while that flag is false.
 */
using I2.Loc;
using UnityEngine;

public class ControlDespacho: MonoBehaviour
{
    /// <summary>
    /// descocido is visible after the knife is used and until the piece is taken; sincarta is
    /// visible only after that.
    /// </summary>
    public tk2dSprite descocido, carta1, carta2, carta3, sincarta;
    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;
    private Transition tr;

    // Use this for initialization
    private void Start()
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
        if (hintcontroller == null)
        {

            hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        }
        if (tr == null)
        {

            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        }
        Alphas();
        if (!gc.Guide4)
        {
            GuiaController.ShowGuide(LocalizationManager.GetTermTranslation("Guide4"));
        }
    }

    void UsarNavaja()
    {
        if (iv.items[iv.CurrentSelected].name == "Navaja_inventario" && iv.activateHighLight == true && !gc.navajausada)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            gc.navajausada = true;
            gc.SaveGameStatus();
            // The sound comes from carta1's AudioSource, even though this branch consumes the
            // knife.
            carta1.GetComponent<AudioSource>().Play();
            iv.SaveInventory();
            Alphas();
        }
        else if (iv.items[iv.CurrentSelected].name != "Navaja_inventario" && iv.activateHighLight == true && !gc.navajausada)
        {
            GuiaController.ShowRamonHint();
        }
        else
        {
            // Reached when nothing is highlighted or the knife has already been used. So once the
            // knife is used, any click here while the piece is still present takes it, whatever
            // item is highlighted.
            if (!gc.papel3 && gc.navajausada)
            {
                iv.AddItems(descocido.gameObject);
                descocido.GetComponent<AudioSource>().Play();
                gc.papel3 = true;
                gc.SaveGameStatus();
                Alphas();
            }
            else
            {
                // The "silloncosido" hint shows only while the knife is unused and nothing is
                // highlighted.
                if (!gc.navajausada)
                {
                    hintcontroller.ShowHints(LocalizationManager.GetTermTranslation("silloncosido"));
                }
            }
        }
    }

    void Alphas()
    {
        // This runs on every call to Alphas, including Start and each knife use, so the guide can
        // show again each time.
        if (gc.papel1Usado && gc.papel2Usado && gc.papel3Usado)
        {
            GuiaController.ShowGuide(LocalizationManager.GetTermTranslation("Guide3"));
        }

        // Three states for the opened object: unopened hides both sprites, opened with the piece
        // inside shows descocido, and opened and emptied shows sincarta.
        if (gc.navajausada)
        {
            if (!gc.papel3)
            {
                sincarta.color = Color.clear;
                descocido.color = Color.white;
            }
            else
            {
                sincarta.color = Color.white;
                descocido.color = Color.clear;
            }
        }
        else
        {
            descocido.color = Color.clear;
            sincarta.color = Color.clear;
        }
        if (gc.papel1Usado)
        {
            carta1.color = Color.white;
        }
        else
            carta1.color = Color.clear;
        if (gc.papel2Usado)
        {
            carta2.color = Color.white;
        }
        else
            carta2.color = Color.clear;
        if (gc.papel3Usado)
        {
            carta3.color = Color.white;
        }
        else
            carta3.color = Color.clear;
    }
}
