/*
 * Runs the letter that is rebuilt from three pieces. When the player uses the right highlighted
 * inventory piece on a slot, the piece leaves the inventory, a GameController flag records it, and
 * both game status and inventory are saved. Alphas then shows each placed piece from those flags.
 * CheckSolution turns on the boton object once all three are placed, except in languages whose
 * name contains "English". AbrirCarta opens and closes the idiomas panel and relabels the button,
 * also only outside English. Start finds the shared controllers and syncs the visuals with the
 * saved flags.
 */
using I2.Loc;
using TMPro;
using UnityEngine;

public class ControlCarta : MonoBehaviour
{
    private GameController gc;
    private InventoryController iv;
    private Transition tr;
    private TextController hintcontroller;

    public tk2dSprite carta1;
    public tk2dSprite carta2;
    public tk2dSprite carta3;

    public GameObject idiomas, boton;

    public TextMeshPro text;

    /// <summary>
    /// True while the idiomas panel is shown. AbrirCarta flips it on each call, so calls alternate
    /// between opening and closing, and the first call opens it.
    /// </summary>
    private bool abrir;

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
        if (hintcontroller == null)
        {

            hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        }
        if (tr == null)
        {

            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        }
        Alphas();
        CheckSolution();
    }

    void AbrirCarta()
    {
        // In any language whose name contains "English" the call does nothing, so the panel and
        // its label stay as they are.
        if (!LocalizationManager.CurrentLanguage.Contains("English"))
        {
            abrir = !abrir;
            if (abrir)
            {
                idiomas.SetActive(true);
                text.text = LocalizationManager.GetTermTranslation("Atras");
            }
            else
            {
                idiomas.SetActive(false);
                text.text = LocalizationManager.GetTermTranslation("leer");
            }
        }
    }

    /// <summary>
    /// Has three outcomes. With the matching piece highlighted, it places that piece. With another
    /// item highlighted, it shows the guide's hint. Otherwise it shows the "unmural" hint until the
    /// piece is placed, and does nothing after that.
    /// </summary>
    void UsarCarta1()
    {
        // Placing a piece removes it from the list and moves the selection to itemsEncontrados,
        // the new count, so the selection ends on the last remaining item (0 is the empty entry).
        if (iv.items[iv.CurrentSelected].name == "trozo_carta_1_inventario" && iv.activateHighLight == true && !gc.papel1Usado)
        {
            // The flag is set and saved before CheckSolution and Alphas run, so both read the new
            // state. If this is the last of the three pieces, the button appears on the same
            // click.
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            gc.papel1Usado = true;
            gc.SaveGameStatus();
            CheckSolution();
            iv.SaveInventory();
            Alphas();
        }
        else if (iv.items[iv.CurrentSelected].name != "trozo_carta_1_inventario" && iv.activateHighLight == true && !gc.papel1Usado)
        {
            GuiaController.ShowRamonHint();
        }
        else
        {
            if (!gc.papel1Usado)
            {
                hintcontroller.ShowHints(LocalizationManager.GetTermTranslation("unmural"));
            }
        }
    }

    void UsarCarta2()
    {
        if (iv.items[iv.CurrentSelected].name == "trozo_carta_2_inventario" && iv.activateHighLight == true && !gc.papel2Usado)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            gc.papel2Usado = true;
            gc.SaveGameStatus();
            CheckSolution();
            iv.SaveInventory();
            Alphas();
        }
        else if (iv.items[iv.CurrentSelected].name != "trozo_carta_2_inventario" && iv.activateHighLight == true && !gc.papel2Usado)
        {
            GuiaController.ShowRamonHint();
        }
        else
        {
            if (!gc.papel2Usado)
            {
                hintcontroller.ShowHints(LocalizationManager.GetTermTranslation("unmural"));
            }
        }
    }

    /// <summary>
    /// Unlike the other two slots, this one accepts any of the three pieces. It tests them in the
    /// order 3, 2, 1, and each branch takes the same steps as the matching UsarCarta method, for
    /// its own flag.
    /// </summary>
    void UsarCarta3()
    {
        if (iv.items[iv.CurrentSelected].name == "trozo_carta_3_inventario" && iv.activateHighLight == true && !gc.papel3Usado)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            gc.papel3Usado = true;
            gc.SaveGameStatus();
            CheckSolution();
            iv.SaveInventory();
            Alphas();
        }
        else if (iv.items[iv.CurrentSelected].name == "trozo_carta_2_inventario" && iv.activateHighLight == true && !gc.papel2Usado)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            gc.papel2Usado = true;
            gc.SaveGameStatus();
            CheckSolution();
            iv.SaveInventory();
            Alphas();
        }
        else if (iv.items[iv.CurrentSelected].name == "trozo_carta_1_inventario" && iv.activateHighLight == true && !gc.papel1Usado)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;
            gc.papel1Usado = true;
            gc.SaveGameStatus();
            CheckSolution();
            iv.SaveInventory();
            Alphas();
        }
        else
        {
            // A highlighted item that is none of the unplaced pieces also lands here, so it gets
            // the "unmural" hint rather than the guide hint. The hint shows while any piece is
            // still unplaced.
            if (!gc.papel1Usado || !gc.papel2Usado || !gc.papel3Usado)
            {
                hintcontroller.ShowHints(LocalizationManager.GetTermTranslation("unmural"));
            }
        }
    }

    /// <summary>
    /// Color.clear makes a sprite fully transparent and white shows it untinted, so each placed
    /// piece appears from its flag alone. Runs in Start and after each placement.
    /// </summary>
    void Alphas()
    {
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

    void CheckSolution()
    {
        // Only ever turns boton on. Because Start calls this too, reloading the scene with all
        // three pieces placed shows the button again.
        if (gc.papel1Usado && gc.papel2Usado && gc.papel3Usado && !LocalizationManager.CurrentLanguage.Contains("English"))
        {
            boton.SetActive(true);
        }
    }
}
