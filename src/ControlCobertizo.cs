/*
 * Runs a shed puzzle in three steps. Using the woods item places the troncos. After that the
 * Pata_cabra item can be used on the respiradero, and opening it lets the medallon be picked up.
 * Each use action reads the highlighted inventory item; on a match it removes the item, sets a
 * GameController flag, saves the game and the inventory, and redraws through Alphas. The peso
 * sprite only follows gc.pesausada, which ControlPesa.UsarPesa sets.
 */
using UnityEngine;
public class ControlCobertizo : MonoBehaviour {
    public tk2dSprite troncos;
    public tk2dSprite respiradero;
    public tk2dSprite medallon;
    public tk2dSprite peso;
    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;
    private Transition tr;


    // Use this for initialization
    void Start () {
        if(gc == null){
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        iv = InventoryController._instance;
        if(gc == null){
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        if(hintcontroller == null){
            hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        }
        if(tr == null){
            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        }
        Alphas();

    }
    void PonerTroncos() {
        // Matches only when an item is highlighted and its object is named woods_inventory. The
        // found count drops by one and the item leaves the list. The selection index is set to the
        // new count, and the highlight and Resplandor are switched off.
        if(iv.items[iv.CurrentSelected].name  == "woods_inventory" && iv.activateHighLight == true && gc.troncosusados == false){
            iv.itemsEncontrados = iv.itemsEncontrados - 1;
                iv.items.RemoveAt(iv.CurrentSelected);
                iv.CurrentSelected = iv.itemsEncontrados;
                iv.activateHighLight = false;
                iv.Resplandor.enabled = false;
                gc.troncosusados = true;
                gc.SaveGameStatus();
                troncos.GetComponent<AudioSource>().Play();
			    iv.SaveInventory();
                Alphas();

        }else if(iv.items[iv.CurrentSelected].name  != "woods_inventory" && iv.activateHighLight == true && gc.troncosusados == false){
            // A different highlighted item gets the generic hint. With nothing highlighted, the
            // localized troncos hint is shown. Once the logs are placed, no branch runs.
            GuiaController.ShowRamonHint();
        } else if(gc.troncosusados==false){
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation ("troncos"));
        }
    }
    void UsarPataCabra() {
        // The vent can only be worked after the logs are placed; before that the muyalto hint is
        // shown whatever is selected.
        if(gc.troncosusados){
            if(iv.items[iv.CurrentSelected].name  == "Pata_cabra_inventario" && iv.activateHighLight == true && gc.patacabrausada == false){
            iv.itemsEncontrados = iv.itemsEncontrados - 1;
                iv.items.RemoveAt(iv.CurrentSelected);
                iv.CurrentSelected = iv.itemsEncontrados;
                iv.activateHighLight = false;
                iv.Resplandor.enabled = false;
                gc.patacabrausada = true;
                gc.SaveGameStatus();
                respiradero.GetComponent<AudioSource>().Play();
			    iv.SaveInventory();
                Alphas();
            } else if(iv.items[iv.CurrentSelected].name  != "Pata_cabra_inventario" && iv.activateHighLight == true && gc.patacabrausada == false){
                GuiaController.ShowRamonHint();
            } else if(gc.patacabrausada == false){
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation ("necesitopata"));
        }

        } else {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation ("muyalto"));
        }
        
    }

    

    void CogerMedallon(){
        // Both flags are required, so the medallion can be taken only after the vent is open, and
        // only once.
        if( gc.medallonrojo == false && gc.patacabrausada == true){
			iv.AddItems(medallon.gameObject);
			medallon.GetComponent<AudioSource>().Play();
            gc.medallonrojo = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }

    void Alphas(){
        if(gc.troncosusados)
        {
            troncos.color = Color.white;
            
        } else {
            troncos.color = Color.clear;

        }

        if(gc.patacabrausada){
            respiradero.color = Color.white;
            // The vent's collider turns off once it is open. The medallion's collider turns on
            // only while the vent is open and the medallion is untaken; after it is taken, only
            // its color is cleared.
            respiradero.GetComponent<BoxCollider2D>().enabled= false;
            if(gc.medallonrojo)
            {
                medallon.color = Color.clear;

            } else {
                medallon.GetComponent<BoxCollider2D>().enabled= true;
                medallon.color = Color.white;

            }
        } else {
            medallon.GetComponent<BoxCollider2D>().enabled= false;
            respiradero.GetComponent<BoxCollider2D>().enabled= true;
            respiradero.color = Color.clear;
            medallon.color = Color.clear;

        }

        if(gc.pesausada){
            peso.color = Color.white;
        } else {
            peso.color = Color.clear;
        }

       
    }


} 
