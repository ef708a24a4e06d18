/*
 * Handles a room with a tronco that can be picked up, a nevera that opens once and a martillo that
 * can only be taken after the nevera is open. Each action checks and sets a flag on the
 * GameController, saves, and calls Alphas. Alphas rebuilds sprite visibility and the nevera's
 * collider from those flags. Start calls it too, so a reloaded scene matches saved progress.
 */
using UnityEngine;
public class CogerTroncos : MonoBehaviour {
    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;
    public tk2dSprite tronco;

    public tk2dSprite martillo;
    public tk2dSprite nevera;
    // Use this for initialization
    void Start () {
        iv = InventoryController._instance;
        if(gc == null){
                gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        if(hintcontroller == null){
                hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        }
        Alphas();

    }

     /// <summary>
     /// Adds the tronco object to the inventory only while gc.troncos is false, so a second call
     /// does nothing.
     /// </summary>
     void CogerLlaveBuzon() {
        if( gc.troncos == false){
			iv.AddItems(tronco.gameObject);
			tronco.GetComponent<AudioSource>().Play();
            gc.troncos = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }

    void CogerMartillo(){
        if(gc.puertaNevera == true && gc.martillo == false){
			iv.AddItems(martillo.gameObject);
			martillo.GetComponent<AudioSource>().Play();
            gc.martillo = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }
    
    void AbrirNevera(){
        if( gc.puertaNevera == false){
            gc.puertaNevera = true;
            nevera.GetComponent<AudioSource>().Play();
            Alphas();
            gc.SaveGameStatus();
        }
    }

    void Alphas(){
        if( gc.troncos == true){
            tronco.color = Color.clear;
        } else {
            tronco.color = Color.white;
        }
    
        if(gc.puertaNevera == true){
            nevera.color = Color.white;
            // Once the nevera is open its collider is switched off, so it takes no more clicks,
            // and the martillo shows only until it is taken.
            nevera.GetComponent<BoxCollider2D>().enabled = false;
            if(gc.martillo == true)
            {
                martillo.color = Color.clear;
            } else {
                martillo.color = Color.white;

            }
        } else {
            nevera.GetComponent<BoxCollider2D>().enabled = true;
            martillo.color = Color.clear;
            nevera.color = Color.clear;

        }

    }
    
    
}
