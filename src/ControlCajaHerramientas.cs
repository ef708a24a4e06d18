/*
 * Handles the toolbox. A highlighted "llave_caja_herramientas_inventario" opens its padlock, and a
 * later click hands out the knife once. CogerNavaja reads the selected inventory item along with
 * gc.llaveHerramientasUsadas and gc.navaja, then updates and saves those flags. It then calls
 * Alphas so the puerta, navaja and candado sprites match the saved state. Start also runs Alphas,
 * so a reloaded scene looks the same.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlCajaHerramientas : MonoBehaviour
{
    public tk2dSprite candado;
    public tk2dSprite navaja;
    public tk2dSprite puerta;

    private GameController gc;
    private InventoryController iv;
    private Transition tr;
    private TextController hintcontroller;    
    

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

    private void CogerNavaja()
    {
        if (iv.items[iv.CurrentSelected].name == "llave_caja_herramientas_inventario" && iv.activateHighLight == true && gc.llaveHerramientasUsadas == false)
        {
            iv.itemsEncontrados--;
            iv.items.RemoveAt(iv.CurrentSelected);
            iv.CurrentSelected = iv.itemsEncontrados;
            iv.activateHighLight = false;
            iv.Resplandor.enabled = false;

            gc.llaveHerramientasUsadas = true;

            GetComponent<AudioSource>().Play();
            gc.SaveGameStatus();
            iv.SaveInventory();
            Alphas();



        }
        else if (iv.items[iv.CurrentSelected].name != "llave_caja_herramientas_inventario" && iv.activateHighLight == true && gc.llaveHerramientasUsadas == false)
        {
            GuiaController.ShowRamonHint();
        }
        else if (gc.llaveHerramientasUsadas == true)
        {
            if(gc.navaja == false){
                iv.AddItems(navaja.gameObject);
                navaja.GetComponent<AudioSource>().Play();
                gc.navaja = true;
                gc.SaveGameStatus();
                Alphas();
            }
        }
        else
        {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("cajaherramientascerrada"));
        }
    }

    private void Alphas()
    {
        if (gc.llaveHerramientasUsadas == true)
        {
            puerta.color = Color.white;
            if(gc.navaja == true)
            {
                navaja.color = Color.clear;
            }
            else
            {
                navaja.color = Color.white;
            }
            
            // The padlock sprite is switched by name, so "candado abierto" and "candado cerrado"
            // must both exist in that sprite's collection.
            candado.SetSprite("candado abierto");
        }
        else
        {
            // While the box is locked, the knife stays hidden whatever gc.navaja says.
            puerta.color = Color.clear;
           
            navaja.color = Color.clear;
            candado.SetSprite("candado cerrado");
        }
    }
}
