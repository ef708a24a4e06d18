/*
 * Runs a three-digit code panel. Each tapped button's GameObject name is both the sprite shown in
 * the next box and the digit parsed into b1, b2 or b3, while needBox counts the filled boxes.
 * After each tap CheckSolution waits for three digits and compares them with 2, 8, 3. A match with
 * pista8 set lights green, sets and saves puzlebibliopesa, and returns to the library. Any other
 * result flashes red and clears the boxes. puedo blocks input while a result is shown.
 */
using UnityEngine;
using System.Collections;

public class ControlPanelNumero : MonoBehaviour {

    private GameController gc;

    private InventoryController iv;

    private TextController hintcontroller;
    public tk2dSprite luzroja;
    public tk2dSprite luzverde;
    public tk2dSprite box1;
    public tk2dSprite box2;
    public tk2dSprite box3;
    /// <summary>
    /// Index of the next box to fill, from 0 to 2; it reaches 3 after the third digit and
    /// CheckSolution resets it to 0.
    /// </summary>
    public int needBox;
    public int b1;
    public int b2;
    public int b3;
    public bool puedo;
    Transition tr;

    
	
	void Start () {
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

    void ControlPanel(tk2dUIItem source){
        // Input is ignored while a result is displayed and once the puzzle is solved.
        if (!puedo && !gc.puzlebibliopesa)
        {
            if (needBox == 0)
            {
                box1.color = Color.white;
                box1.SetSprite(source.name);
                // int.Parse throws on a non-numeric name, so each button name must be a digit that
                // also names a sprite.
                b1 = int.Parse(source.name);
            }
            else if (needBox == 1)
            {
                box2.color = Color.white;
                box2.SetSprite(source.name);
                b2 = int.Parse(source.name);
            }
            else if (needBox == 2)
            {
                box3.color = Color.white;
                box3.SetSprite(source.name);
                b3 = int.Parse(source.name);
            }
            needBox++;
            // StartCoroutine runs CheckSolution up to its first yield at once, so puedo is already
            // true when the third tap returns.
            StartCoroutine(CheckSolution());
        }
    }

    IEnumerator luzrojaeffect(){
        luzroja.color = Color.white;
        yield return new WaitForSeconds(1f);
        luzroja.color = Color.clear;
    }


    IEnumerator CheckSolution(){
        if(needBox >= 3 ){
            if(b1 == 2 && b2 == 8 && b3 == 3){
                // The right code still fails without pista8 and takes the same red-light path as a
                // wrong code.
                if(gc.pista8){
                    // puedo goes true before the first wait, so no taps land during the two
                    // seconds of green-light feedback.
                    puedo = true;
                    yield return new WaitForSeconds(1f);
                    luzverde.color = Color.white;
                    gc.puzlebibliopesa = true;
                    GetComponent<AudioSource>().Play();
                    gc.SaveGameStatus();
                    yield return new WaitForSeconds(1f);
                    luzverde.color = Color.clear;
                    needBox = 0;
                    box1.color = Color.clear;
                    box2.color = Color.clear;
                    box3.color = Color.clear;
                    puedo = false;
                    tr.sceneToChange = "Biblioteca";
                    tr.fadedNow = true;
                }
                else{
                    puedo = true;
                    luzroja.color = Color.white;
                    yield return new WaitForSeconds(1f);
                    needBox = 0;
                    box1.color = Color.clear;
                    box2.color = Color.clear;
                    box3.color = Color.clear;
                    puedo = false;
                    luzroja.color = Color.clear;
                }
            }
            else{
                puedo = true;
                luzroja.color = Color.white;
                yield return new WaitForSeconds(1f);
                needBox = 0;
                box1.color = Color.clear;
                box2.color = Color.clear;
                box3.color = Color.clear;
                puedo = false;
                luzroja.color = Color.clear;
            }
        }
    }

    /// <summary>
    /// When solved, the boxes get the code sprites and the green light stays on; otherwise every
    /// box and both lights start hidden.
    /// </summary>
    void Alphas(){
        if(gc.puzlebibliopesa){
            box1.SetSprite("2");
            box2.SetSprite("8");
            box3.SetSprite("3");
            luzverde.color = Color.white; 
        }else{
            box1.color = Color.clear;
            box2.color = Color.clear;
            box3.color = Color.clear;
            luzverde.color = Color.clear;
            luzroja.color = Color.clear;
        }
    }
}
