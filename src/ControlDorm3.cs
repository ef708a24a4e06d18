/*
 * Runs a bedroom with a drawer puzzle and a wardrobe. IrAPuzle fades to "SubPuzleDorm3" while that
 * puzzle is unsolved; once puzleDorm3 is set, the drawer shows and the pomo can be taken once.
 * AbrirArmario opens the wardrobe on its first click and fades to "SubPuzleArmario" on later
 * clicks. Each scene change sets tr.sceneToChange and then tr.fadedNow.
 */
using UnityEngine;

public class ControlDorm3 : MonoBehaviour
{

    public tk2dSprite cajon, pomo, puertaArmario, cajapuzleArmario;
    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;
    private Transition tr;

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
    }

    void CogerPomo()
    {
        // Only possible after the drawer puzzle is solved, and only once, because the pomo flag
        // blocks repeats.
        if (!gc.pomo && gc.puzleDorm3)
        {
            iv.AddItems(pomo.gameObject);
            pomo.GetComponent<AudioSource>().Play();
            gc.pomo = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }

    void AbrirArmario()
    {
        // The door state is saved here, so after a reload the first click goes straight to the
        // armario puzzle.
        if (!gc.puertaArmario)
        {
            gc.puertaArmario = true;
            puertaArmario.GetComponent<AudioSource>().Play();
            Alphas();
            gc.SaveGameStatus();
        }
        else
        {
            tr.sceneToChange = "SubPuzleArmario";
            tr.fadedNow = true;
        }
    }

    void IrAPuzle()
    {
        // Once the puzzle is solved this does nothing, so the solved puzzle can't be re-entered
        // from here.
        if (!gc.puzleDorm3)
        {
            tr.sceneToChange = "SubPuzleDorm3";
            tr.fadedNow = true;
        }
    }

    void Alphas()
    {
        if (gc.puzleDorm3)
        {
            cajon.color = Color.white;
            if (!gc.pomo)
            {
                pomo.color = Color.white;
            }
            else
                pomo.color = Color.clear;
        }
        else
        {
            cajon.color = Color.clear;
            pomo.color = Color.clear;
        }

        if (gc.puertaArmario)
        {
            puertaArmario.color = Color.white;
            cajapuzleArmario.color = Color.white;
        }
        else
        {
            puertaArmario.color = Color.clear;
            cajapuzleArmario.color = Color.clear;
        }
    }
}
