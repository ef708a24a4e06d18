/*
 * Lets the player use the magnifying glass item here. UsarLupa removes a highlighted
 * "Lupa_inventario" from the inventory, sets gc.lupausada, records the clue through
 * pista.cogerPista5, and saves both the game status and the inventory. Alphas shows backgroundLupa
 * only once that flag is set, both at Start and after use.
 */
using UnityEngine;

public class ControlLupa : MonoBehaviour
{
    public tk2dSprite backgroundLupa;

    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;


    public PistaEncontrada pista;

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

        Alphas();
    }

    private void UsarLupa()
    {
        if (iv.items[iv.CurrentSelected].name == "Lupa_inventario" && iv.activateHighLight == true && gc.lupausada == false)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;

            gc.lupausada = true;

            pista.cogerPista5();

            gc.SaveGameStatus();
            iv.SaveInventory();
            Alphas();
        }
        else if (iv.items[iv.CurrentSelected].name != "Lupa_inventario" && iv.activateHighLight == true && gc.lupausada == false)
        {
            GuiaController.ShowRamonHint();
        }
        else
        {
            Debug.Log("lupaaaa");
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("lupatexto"));
        }
    }

    private void Alphas()
    {
        // Color.clear hides a sprite and Color.white shows it untinted; every Alphas method in
        // these scripts uses this scheme.
        if (gc.lupausada == true)
        {
            backgroundLupa.color = Color.white;
        }
        else
        {
            backgroundLupa.color = Color.clear;
        }
    }

}
