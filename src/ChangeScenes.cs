/*
 * Sends the fader to the scene named in the inspector field scene. Start caches the Transition on
 * the object tagged "Fader", and ChangeScene sets its target and then raises fadedNow.
 */
using UnityEngine;

public class ChangeScenes : MonoBehaviour {

	public string scene;
	
	private Transition tr;
	private GameController gc;


	// Use this for initialization
	void Start () {
		
		if (gc == null) { gc = GameObject.Find ("GameController").GetComponent<GameController>(); }
		if (tr == null) { tr = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition> (); }
		
	}
	
	/// <summary>
	/// Needs Start to have run first, because tr is not fetched again here.
	/// </summary>
	public void ChangeScene(){
		    tr.sceneToChange = scene;
			tr.fadedNow = true;
	}
}
