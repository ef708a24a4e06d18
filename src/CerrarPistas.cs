/*
 * Leaves the current scene by loading the build index stored in the GameController's controlScenes
 * field.
 */
using UnityEngine;

public class CerrarPistas : MonoBehaviour {


    private GameController gc;


    void Awake () {

        if (gc == null) { gc = GameObject.Find("GameController").GetComponent<GameController>(); }
	}
	

	void Cerrar()
	{
			
        // Relies on Awake having cached gc.
        Application.LoadLevel (gc.controlScenes);

	}
}
