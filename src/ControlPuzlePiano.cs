/*
 * Checks a four-key sequence on a piano. Each key press parses the key object's name as a number,
 * stores it in the next of b1 to b4, and starts CheckSolution. CheckSolution acts only after four
 * presses. The sequence 7, 2, 10, 11 with gc.pista2 set lights the green lamp, saves and fades to
 * Buhardilla. Any other result shows the red lamp for a second and starts over.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

public class ControlPuzlePiano : MonoBehaviour {

    private GameController gc;
	private InventoryController iv;
	private TextController hintcontroller;
	private Transition tr;
	public tk2dSprite luzroja;
	public tk2dSprite luzverde;
	public int needBox;
	public int b1;
	public int b2;
	public int b3;
	public int b4;
	public bool puedo;
	
	// Use this for initialization
	void Start () {
		iv = InventoryController._instance;
		if(gc == null){
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
		if(hintcontroller == null){
			hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
		}
		if(tr == null){
			tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
		}
		Alphas();
	}

	

	void ControlPuzle(tk2dUIItem source){

		// puedo blocks input while an attempt's light is showing, and input stops entirely once
		// the puzzle is saved as solved.
		if (puedo == false && gc.puzlepiano == false)
		{

			if (needBox == 0) {
				// Key object names must be integer text, because int.Parse throws a
				// FormatException otherwise.
				b1 = int.Parse(source.name);
			} else if (needBox == 1) {
				b2 = int.Parse(source.name);
			} else if (needBox == 2) {
				b3 = int.Parse(source.name);
			} else if (needBox == 3) {
				b4 = int.Parse(source.name);
			}

			needBox = needBox + 1;
			StartCoroutine (CheckSolution ());


		}



		// The key sound plays on every press, even while input is blocked or after the puzzle is
		// solved.
		source.GetComponent<AudioSource>().Play();
	}

	IEnumerator luzrojaeffect()
	{
		luzroja.color = Color.white;
		yield return new WaitForSeconds (1);
		luzroja.color = Color.clear;
	}

	IEnumerator CheckSolution() 
	{
		if (needBox >= 4) {
			if (b1 == 7 && b2 == 2 && b3 == 10 && b4 == 11) {
				if (gc.pista2) {
					puedo = true;
					yield return new WaitForSeconds (0.3f);
					luzverde.color = Color.white;
					gc.puzlepiano = true;
					gc.SaveGameStatus ();
					GetComponent<AudioSource> ().Play ();
					yield return new WaitForSeconds (1);

					tr.sceneToChange = "Buhardilla";
					tr.fadedNow = true;

					luzverde.color = Color.clear;
					// This reset runs one second after the green lamp, once the scene change has
					// already been requested.
					needBox = 0;
					puedo = false;
				} else {
					// The right sequence without gc.pista2 is treated as a failure and shows the
					// red lamp.
					puedo = true;
					luzroja.color = Color.white;
					yield return new WaitForSeconds (1);
					needBox = 0;
					puedo = false;
					luzroja.color = Color.clear;
				}
			} else {
				puedo = true;
				luzroja.color = Color.white;
				yield return new WaitForSeconds (1);
				needBox = 0;
				puedo = false;
				luzroja.color = Color.clear;
			}
		}
	}

	void Alphas(){
		if (gc.puzlepiano) {
			luzverde.color = Color.white;
			luzroja.color = Color.clear;
		} else {
			luzverde.color = Color.clear;
			luzroja.color = Color.clear;
		}
	}
}
