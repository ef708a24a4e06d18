/*
 * Runs a portrait swap puzzle. The first click selects a portrait and turns on its first child as
 * a marker. The second click swaps the world positions and mypos values of the two portraits.
 * CheckSolution runs after every click and passes only when f1 to f6 sit at slots 2, 4, 0, 5, 1
 * and 3. On success it sets puzleCronologico, saves, and after one second plays a sound and fades
 * to "Pintura".
 */
using UnityEngine;
using System.Collections;

public class PuzleCronologico : MonoBehaviour
{
    private Transition tr;
    private GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;
    GameObject selected;
    /// <summary>
    /// Tells ControlPuzle whether the next click completes a swap.
    /// </summary>
    public bool hasSeleted;

    public retratosPOS[] parejas;


    // Use this for initialization
    void Start()
    {
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        iv = InventoryController._instance;
        if (tr == null)
        {
            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        }
        if (hintcontroller == null)
        {
            hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        }
        Alphas();
    }

    /// <summary>
    /// Swap example: selected mypos 2, source mypos 4, giving selected 4 and source 2. Clicking the
    /// selected portrait again swaps it with itself and only clears the selection.
    /// </summary>
    void ControlPuzle(tk2dUIItem source)
    {
        if(!hasSeleted)
        {
            selected = source.gameObject;
            selected.transform.GetChild(0).gameObject.SetActive(true);
            hasSeleted = true;
        }
        else
        {
            Vector3 aux = selected.transform.position;
            int newpos = source.GetComponent<retratosPOS>().mypos;
            source.GetComponent<retratosPOS>().mypos = selected.GetComponent<retratosPOS>().mypos;
            selected.GetComponent<retratosPOS>().mypos = newpos;
            selected.transform.GetChild(0).gameObject.SetActive(false);
            selected.transform.position = source.transform.position;
            source.transform.position = aux;
            selected = null;
            hasSeleted = false;
        }
        CheckSolution();
    }
    /// <summary>
    /// Entries named outside f1 to f6 are not checked, and an empty parejas array counts as solved.
    /// </summary>
    void CheckSolution()
    {
        foreach (retratosPOS aux in parejas)
        {
            if (aux.gameObject.name == "f1" && aux.mypos != 2)
            { return; }
            if (aux.gameObject.name == "f2" && aux.mypos != 4)
            { return; }
            if (aux.gameObject.name == "f3" && aux.mypos != 0)
            { return; }
            if (aux.gameObject.name == "f4" && aux.mypos != 5)
            { return; }
            if (aux.gameObject.name == "f5" && aux.mypos != 1)
            { return; }
            if (aux.gameObject.name == "f6" && aux.mypos != 3)
            { return; }
        }
        gc.puzleCronologico = true;
        gc.SaveGameStatus();
        StartCoroutine(change());
        Alphas();
        Debug.Log("Puzle Resuelto");
    }
    /// <summary>
    /// The one-second wait runs before the sound and the fade.
    /// </summary>
    IEnumerator change()
    {
        yield return new WaitForSeconds(1);
        GetComponent<AudioSource>().Play();
        tr.sceneToChange = "Pintura";
        tr.fadedNow = true;
    }

    private void Alphas() { 
    }
}
