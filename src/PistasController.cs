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
            // pistas counts from 1, so the clue's name sits one place earlier in nombrePistas.
            if (pistas > 0)
            {
                textos.text = I2.Loc.LocalizationManager.GetTermTranslation(gc.nombrePistas[pistas - 1]);
            }
        }
    }

    void QuePistaMostrar()
    {
        // The newest clue found is the one shown.
        pistas = gc.pistasEncontradas;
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
