/*
 * Returns to "Menu" through the fader after setting resetFromFinal on the GameController. The flag
 * is set before fadedNow is raised, so it is already true when the fade starts.
 */
using UnityEngine;

public class FinalReset : MonoBehaviour {

	
	
	private Transition tr;
	private GameController gc;
	
	
	// Use this for initialization
	void Start () {
		
		if (gc == null) { gc = GameObject.Find ("GameController").GetComponent<GameController>(); }
		if (tr == null) { tr = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition> (); }
		
	}
	
	public void ChangeScene(){
		gc.resetFromFinal = true;
		tr.sceneToChange = "Menu";
		tr.fadedNow = true;
	}
}
