/*
 * Runs a puzzle in which pieces are swapped in pairs and flipped. The first tap on a piece selects
 * it and lights its first child sprite. The second tap swaps the two pieces' positions and their
 * dataparejas.mypos values. Pulsador turns the selected piece by 180 degrees and toggles its
 * myrot. After each change, CheckSolution requires every entry of parejas to have myrot 0 and
 * every PiezaN to sit at mypos N. When both hold, it saves gc.puzleParejas, hides button and lets
 * Alphas show compuerta with medallonazul and fichas, each collected once.
 */
using UnityEngine;
using DG.Tweening;

public class PuzleParejas : MonoBehaviour
{
    private GameController gc;
    private InventoryController iv;
    private Transition tr;
    private TextController hintcontroller;

    /// <summary>
    /// Filled in Start from all objects tagged "parejas".
    /// </summary>
    GameObject[] pieces;
    GameObject selected;
    public GameObject button;
    /// <summary>
    /// True between the first and second tap; meanwhile selected holds the first tapped object.
    /// </summary>
    public bool hasSeleted;
    public dataparejas[] parejas;

    public tk2dSprite compuerta;
    public tk2dSprite medallonazul;
    public tk2dSprite fichas;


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

        pieces = GameObject.FindGameObjectsWithTag("parejas");

        Alphas();
    }

    private void ControlPuzle(tk2dUIItem source)
    {

        if (gc.puzleParejas == false) // al hacer esto no puede seguir interactuando si el puzle esta resuelto
        {

            if (hasSeleted == false)
            {
                selected = source.gameObject;
                tk2dSprite spr = source.transform.GetChild(0).GetComponent<tk2dSprite>();
                spr.color = Color.white;
                hasSeleted = true;

            }
            else
            {

                // The position is held aside first because selected is moved onto source before
                // source takes the old spot. Tapping the same piece twice leaves it in place and
                // only clears the highlight.
                var holder = selected.transform.position;
                tk2dSprite spr = selected.transform.GetChild(0).GetComponent<tk2dSprite>();
                int posholder = source.GetComponent<dataparejas>().mypos;
                source.GetComponent<dataparejas>().mypos = selected.GetComponent<dataparejas>().mypos;
                selected.GetComponent<dataparejas>().mypos = posholder;
                spr.color = Color.clear;
                selected.transform.position = source.transform.position;
                source.transform.position = holder;
                selected = null;
                hasSeleted = false;
            }


            CheckSolution();
        }
    }

    private void Pulsador()
    {

        if (selected != null && gc.puzleParejas == false)
        {
            // Example: a piece at z 90 is set to -90 at once, since the tween has zero duration.
            // Two presses restore the original facing.
            var rot = selected.transform.rotation.eulerAngles.z - 180;
            selected.transform.DORotate(new Vector3(0, 0, rot), 0).SetEase(Ease.Linear);
            // myrot is toggled between 0 and 1 to track the flip; any value outside 0 and 1 is
            // left unchanged.
            if (selected.GetComponent<dataparejas>().myrot == 0)
            

                selected.GetComponent<dataparejas>().myrot = 1;
            
            else if (selected.GetComponent<dataparejas>().myrot == 1)
                selected.GetComponent<dataparejas>().myrot = 0;
                


            CheckSolution();
        }


    }

    private void CheckSolution()
    {

        // Rotation is checked before position: any piece with myrot other than 0 ends the check
        // without changing anything.
        foreach (dataparejas pareja in parejas)
        {
            if (pareja.myrot != 0)
            {
                return;
            }
        }

        // pos piezas
        foreach (dataparejas pareja in parejas)
        {
            // Only objects named Pieza1 to Pieza8 are tested. Any other name in parejas passes,
            // and an empty parejas array counts as solved.
            if (pareja.name == "Pieza1" && pareja.mypos != 1)
            {
                return;
            }
            if (pareja.name == "Pieza2" && pareja.mypos != 2)
            {
                return;
            }
            if (pareja.name == "Pieza3" && pareja.mypos != 3)
            {
                return;
            }
            if (pareja.name == "Pieza4" && pareja.mypos != 4)
            {
                return;
            }
            if (pareja.name == "Pieza5" && pareja.mypos != 5)
            {
                return;
            }
            if (pareja.name == "Pieza6" && pareja.mypos != 6)
            {
                return;
            }
            if (pareja.name == "Pieza7" && pareja.mypos != 7)
            {
                return;
            }
            if (pareja.name == "Pieza8" && pareja.mypos != 8)
            {
                return;
            }
        }
        gc.puzleParejas = true;
        GetComponent<AudioSource>().Play();
        gc.SaveGameStatus();
        // Hiding button here matches Alphas, which keeps it hidden on every later Start while the
        // puzzle is solved.
        button.SetActive(false);
        Alphas();

        Debug.Log("Puzle Resuelto");
    }

    private void CogerMedallonAzul()
    {
        if (gc.medallonazul == false && gc.puzleParejas == true)
        {
            iv.AddItems(medallonazul.gameObject);
            medallonazul.GetComponent<AudioSource>().Play();
            gc.medallonazul = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }
    private void CogerFichas()
    {
        if (gc.fichas == false && gc.puzleParejas == true)
        {
            iv.AddItems(fichas.gameObject);
            fichas.GetComponent<AudioSource>().Play();
            gc.fichas = true;
            gc.SaveGameStatus();
            Alphas();
        }
    }

    private void Alphas()
    {
        // compuerta is shown while the puzzle is solved. medallonazul and fichas stay visible
        // until their own flags record the pickup.
        if (gc.puzleParejas == true)
        {
            compuerta.color = Color.white;
            button.SetActive(false);
            if (gc.medallonazul == true)
            {
                medallonazul.color = Color.clear;
            }
            else
            {
                medallonazul.color = Color.white;
            }

            if (gc.fichas == true)
            {
                fichas.color = Color.clear;
            }
            else
            {
                fichas.color = Color.white;
            }

        }
        else
        {
            compuerta.color = Color.clear;
            fichas.color = Color.clear;
            medallonazul.color = Color.clear;
            button.SetActive(true);

        }
    }


}
