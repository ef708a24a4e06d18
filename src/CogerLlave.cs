/*
 * Lets the player take the mansion entrance key from the mailbox once, and keeps the key sprite
 * matching the saved flag. Start finds the inventory, game state and hint scroll, then Alphas
 * hides the key if it was already taken. CogerLlaveBuzon takes the key, saves, and hides it.
 */
using UnityEngine;

public class CogerLlave : MonoBehaviour {

    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;
    public tk2dSprite llave;

	// Use this for initialization
	void Start ()
	{
	    iv = InventoryController._instance;
	    if (gc == null)
	    {
	        gc = GameObject.Find("GameController").GetComponent<GameController>();  
	    }
	    if (hintcontroller == null)
	    {
	        hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
	    }

	    Alphas();
	}

    void CogerLlaveBuzon()
    {
        // The flag guard makes every tap after the first pickup do nothing.
        if (!gc.llaveEntradaMansion)
        {
            iv.AddItems(llave.gameObject);
            llave.GetComponent<AudioSource>().Play();
            gc.llaveEntradaMansion = true;
            gc.SaveGameStatus();
            Alphas();
            
        }
        
    }

    void Alphas()
    {
        if (gc.llaveEntradaMansion)
        {
            llave.color = Color.clear;

        }
        else
        {
            llave.color = Color.white;
        }
    }
    
    
}
