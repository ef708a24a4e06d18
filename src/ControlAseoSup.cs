/*
 * Runs a room with a plaster wall, a mirror, a medallion and a key, all driven by persisted flags
 * on the shared GameController. Start finds the GameController, the InventoryController singleton,
 * the hint text controller tagged Pergamino and the Fader transition, then calls Alphas so the
 * sprites match the saved flags. Each interaction method checks its flags, updates the inventory
 * or a GameController flag, saves, and calls Alphas again. Sprite colours and colliders are set
 * only in Alphas. The medallion can be taken only after the hammer is used, and the key only after
 * the mirror is opened.
 */
using UnityEngine;
using DG.Tweening;

public class ControlAseoSup : MonoBehaviour {

    private GameController gc;
    private InventoryController iv;
    private Transition tr;


    private TextController hintcontroller;

    /// <summary>
    /// The methods fetch components from these sprites with GetComponent: espejo, enlucido and
    /// medallon need a BoxCollider2D, and espejo, medallon and llave need an AudioSource.
    /// </summary>
    public tk2dSprite espejo;
    public tk2dSprite escombro;
    public tk2dSprite enlucido;
    public tk2dSprite medallon;
    public tk2dSprite llave;

    // Use this for initialization
    void Start () {
        if (gc == null) {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }

        // The inventory is taken from the static instance, and the methods below use it without a
        // null check.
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
    }

    void RomperPared(){
    // There are three outcomes while the wall is intact. The hammer selected with the highlight on
    // breaks the wall. Any other selected item with the highlight on shows the guide hint. With no
    // highlight, a localized hammer hint appears. Once martilloUsado is true, every branch does
    // nothing.
    if (iv.items[iv.CurrentSelected].name == "martillo_inventario" && iv.activateHighLight && !gc.martilloUsado){
                // Removing the item shrinks the count first, then the selection moves to the new
                // count, the last item, since index 0 is the empty entry.
                iv.itemsEncontrados-- ;
                iv.items.RemoveAt(iv.CurrentSelected);
                iv.CurrentSelected = iv.itemsEncontrados;
                iv.activateHighLight = false;
                iv.Resplandor.enabled = false;
                gc.martilloUsado = true;
                gc.SaveGameStatus();
                GetComponent<AudioSource>().Play();
                iv.SaveInventory();
                // With martilloUsado now set, Alphas hides the plaster and disables its collider,
                // then shows the rubble and the medallion.
                Alphas();
            }
            else if(iv.items[iv.CurrentSelected].name != "martillo_inventario" && iv.activateHighLight &&  !gc.martilloUsado) {
            GuiaController.ShowRamonHint();
            }
            else if(!gc.martilloUsado) {
            hintcontroller.ShowHints(I2.Loc.LocalizationManager.GetTermTranslation("martillo"));
        }
    }

    void AbrirEspejo(){
        // Opening is one-way, so a second call does nothing, and Alphas then turns off the mirror
        // collider so it stops taking taps.
        if(!gc.espejo){
            espejo.GetComponent<AudioSource>().Play();
            gc.espejo = true;
            gc.SaveGameStatus();
            Alphas();
        }
    
    }

    void CogerLlave(){
         // The mirror flag gates access, and llaveDorm1Exclavos keeps the key from being added to
         // the inventory twice.
         if(!gc.llaveDorm1Exclavos && gc.espejo){
             iv.AddItems(llave.gameObject);
             llave.GetComponent<AudioSource>().Play();
             gc.llaveDorm1Exclavos = true;
             gc.SaveGameStatus();
             Alphas();
         }
    }

    void CogerMedallonVerde(){
        // The medallion is reachable only behind the broken wall, and medallonVerde stops a second
        // pickup.
        if(!gc.medallonVerde && gc.martilloUsado){
             iv.AddItems(medallon.gameObject);
             medallon.GetComponent<AudioSource>().Play();
             gc.medallonVerde = true;
             gc.SaveGameStatus();
             Alphas();
        }
    }

    /// <summary>
    /// Rebuilds every sprite colour and collider from the flags, so repeated calls give the same
    /// result. For example, with martilloUsado true and medallonVerde false, the plaster is clear
    /// with its collider off, the medallion is white with its collider on, and the rubble is white.
    /// </summary>
    private void Alphas(){
        if(gc.martilloUsado){
            enlucido.color = Color.clear;
            enlucido.GetComponent<BoxCollider2D>().enabled = false;
            // The medallion collider stays enabled after pickup even though its sprite is cleared,
            // so CogerMedallonVerde's flag check is what blocks a repeat.
            medallon.GetComponent<BoxCollider2D>().enabled = true;
            if(!gc.medallonVerde){
                medallon.color = Color.white;
            }else{
                 medallon.color = Color.clear;
            }
            escombro.color = Color.white;
        }else{
            enlucido.color = Color.white;
            escombro.color = Color.clear;
            medallon.color = Color.clear;
            medallon.GetComponent<BoxCollider2D>().enabled = false;
            enlucido.GetComponent<BoxCollider2D>().enabled = true;
        }
        
        // Once the mirror is open its collider goes off. The key's collider is not toggled here;
        // only its colour follows llaveDorm1Exclavos.
        if(gc.espejo){
            espejo.color = Color.white;
            espejo.GetComponent<BoxCollider2D>().enabled = false;
            if(gc.llaveDorm1Exclavos){
            llave.color = Color.clear;
            }else{
            llave.color = Color.white;
            }
        }else{
            espejo.GetComponent<BoxCollider2D>().enabled = true;
            llave.color = Color.clear;
            espejo.color = Color.clear;
        }

        

        

    }
}
