/*
 * Closes a spawned book object. It clears the GameController's PistaReciente flag, saves the game
 * state, and then destroys this GameObject.
 */
using UnityEngine;

public class DestroyBook : MonoBehaviour {

    private GameController gc;

    void OnEnable(){
    // The lookup runs on every enable, but only while gc is still unset.
    if (gc == null) { gc = GameObject.Find ("GameController").GetComponent<GameController>(); }
        
    }

    void close()
    {
        gc.PistaReciente = false;
        gc.SaveGameStatus();
        Destroy(gameObject);


    }

}
