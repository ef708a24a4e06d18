using UnityEngine;

/// <summary>
/// Clue book panel: it finds the game controller and shows clues when unlocked.
/// </summary>
public class PistasController : MonoBehaviour {

    private GameController gc;
    public tk2dTextMesh textos;
    public bool pistasAbiertas;

    public int pistas;
    
	// Use this for initialization
	void Start () {
		
	    if (gc == null)
	    {
	        gc = GameObject.Find("GameController").GetComponent<GameController>();
	    }
        
	    MostrarPista();
	}

    void MostrarPista()
    {
        if (pistasAbiertas)
        {
        }
    }

    void QuePistaMostrar()
    {
        
    }

    /// <summary>
    /// Unlocking sets the flag before the display methods, which check it.
    /// </summary>
    void Desbloquear()
    {
        pistasAbiertas = true;
        QuePistaMostrar();
        MostrarPista();
    }
}
