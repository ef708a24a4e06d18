/*
 * Holds the mailbox and entrance door sprites. On Start it looks up the game state, inventory,
 * hint scroll and scene fader, the same shared objects the door and key handlers use.
 */
using UnityEngine;

public class minibuzon : MonoBehaviour {

    public tk2dSprite buzon;
    public tk2dSprite puertaentrada;
    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;
    private Transition tr;
    public AudioClip[] audios = new AudioClip[0];

    // Use this for initialization
    void Start () {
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
        // The fader is found by its "Fader" tag; the door handler changes scene by setting its
        // sceneToChange and fadedNow.
        if (tr==null)
        {
            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        }

        if (!gc.Guide1)
        {
        }
    }

    void AbrirPuerta()
    {
       
    }
}
