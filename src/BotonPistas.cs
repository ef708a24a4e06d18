/*
 * Loads the scene named "pistas" when VerPistas is invoked.
 */
using UnityEngine;

public class BotonPistas : MonoBehaviour {


	void VerPistas()
	{

		GameController gc = GameObject.Find ("GameController").GetComponent<GameController>();
		Application.LoadLevel ("pistas");
	}
}
