/*
 * Runs the second bedroom. IraPuzle fades to "SubPuzleDor2" until puzleDormitorio2 is set;
 * ControlPuzleDor2 sets it and then returns here. After that the puzzle sprite shows its solved
 * frame, the wardrobe appears, and the cizalla can be added to the inventory once.
 */
using UnityEngine;

public class ControlDormitorio2 : MonoBehaviour {
    public tk2dSprite armario, cizalla, puzle;
    private InventoryController iv;
    private Transition tr;
    private GameController gc;
    // Use this for initialization
    void Start()
    {
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        if (tr == null)
        {

            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        }
        iv = InventoryController._instance;

        Alphas();
    }

    void IraPuzle()
    {
        if (!gc.puzleDormitorio2)
        {
            tr.sceneToChange = "SubPuzleDor2";
            tr.fadedNow = true;
        }
    }

    void CogerCizalla()
    {
        if (!gc.cizalla && gc.puzleDormitorio2)
        {
            iv.AddItems(cizalla.gameObject);
            cizalla.GetComponent<AudioSource>().Play();
            gc.cizalla = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }

    void Alphas()
    {
        // Besides color, the puzzle's sprite is swapped by name between the solved and unsolved
        // frames.
        if (gc.puzleDormitorio2)
        {
            armario.color = Color.white;
            puzle.SetSprite("mini puzle resuelto");
            if (gc.cizalla)
            {
                cizalla.color = Color.clear;
            }
            else
                cizalla.color = Color.white;
            
        }
        else
        {
            puzle.SetSprite("mini puzle sin resolver");
            armario.color = Color.clear;
            cizalla.color = Color.clear;
            
        }
    }
}
