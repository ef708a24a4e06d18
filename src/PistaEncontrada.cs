/*
 * Records clue pickups. Each cogerPista method handles one clue and runs only while that clue's
 * flag in the game state is false. A pickup plays the sound, shakes the book button, appends the
 * clue's localization term to nombrePistas, raises pistasEncontradas, sets the flag and
 * PistaReciente, saves, and fades a clue text in and out through AlphaTextos. Start finds the game
 * state, book button and text by name and hides the text.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class PistaEncontrada : MonoBehaviour {

    private GameController gc;
    private GameObject botonLibro;
    /// <summary>
    /// Maps the elapsed fraction of time to a fade amount; AlphaTextos uses 1 minus this value as
    /// the text's alpha.
    /// </summary>
    public AnimationCurve acAlpha;
    public float time=2f;
    
    
    private TMPro.TextMeshPro texto;

	// Use this for initialization
	void Start ()
	{
	    if (gc == null)
	    {
	        gc = GameObject.Find("GameController").GetComponent<GameController>();

	    }
	    if (botonLibro==null)
	    {
	        botonLibro = GameObject.Find("BotonLibro");
	    }

	    if (texto == null)
	    {
	        texto = GameObject.Find("TextPista").GetComponent<TMPro.TextMeshPro>();
	    }
	    
        // Hidden until a pickup sets it white and starts AlphaTextos.
        texto.color=Color.clear; 
        
        
        
	}

    void cogerPista()
    {
        if (!gc.pista1)
        {
            GetComponent<AudioSource>().Play();
            // DOTween shake of 2 seconds, up to 13 degrees about z only, with 15 vibrations and
            // randomness 40.
            botonLibro.transform.DOShakeRotation(2f, new Vector3(0, 0, 13f), 15, 40f);
            // Terms are appended in pickup order. PistasController reads
            // nombrePistas[pistasEncontradas - 1] as the newest clue, so the add and the increment
            // must stay together.
            gc.nombrePistas.Add("Pista_cuadro_estaciones");
            gc.pistasEncontradas++;
            gc.pista1 = true;
            texto.color = Color.white;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            // Saved last, so the flag, the list entry and the count are stored together.
            gc.SaveGameStatus();
        }
    }

    void cogerPista2()
    {
        if (!gc.pista2)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2f, new Vector3(0, 0, 13f), 15, 40f);
            gc.nombrePistas.Add("Pista_foto_vater");
            gc.pistasEncontradas++;
            gc.pista2 = true;
            texto.color = Color.white;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
        }
    }

    void cogerPista3()
    {
        // This clue also needs puzleEstacionesResuelto. A tap before the puzzle is solved does
        // nothing, and the clue can still be taken later.
        if (!gc.pista3 && gc.puzleEstacionesResuelto)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2f, new Vector3(0, 0, 13f), 15, 40f);
            gc.nombrePistas.Add("Pista_codigo_puerta_biblioteca");
            gc.pistasEncontradas++;
            gc.pista3 = true;
            texto.color = Color.white;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();

        }
    }

    void cogerPista4()
    {
        if (!gc.pista4)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2f, new Vector3(0, 0, 13f), 15, 40f);
            gc.nombrePistas.Add("Pista_palancas_television");
            gc.pistasEncontradas++;
            gc.pista4 = true;
            texto.color = Color.white;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
        }
    }

    public void cogerPista5()
    {
        if (!gc.pista5)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2f, new Vector3(0, 0, 13f), 15, 40f);
            gc.nombrePistas.Add("Pista_puzle_dormitorio_2");
            gc.pistasEncontradas++;
            gc.pista5 = true;
            texto.color = Color.white;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
        }
    }

    public void cogerPista6()
    {
        if (!gc.pista6)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2f, new Vector3(0, 0, 13f), 15, 40f);
            gc.nombrePistas.Add("Pista-arqueros");
            gc.pistasEncontradas++;
            gc.pista6 = true;
            texto.color = Color.white;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
        }
    }

    public void cogerPista7()
    {
        if (!gc.pista7)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2f, new Vector3(0, 0, 13f), 15, 40f);
            gc.nombrePistas.Add("Pista_medallones_colores");
            gc.pistasEncontradas++;
            gc.pista7 = true;
            texto.color = Color.white;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
        }
    }

    public void CogerPista8()
    {
        if (!gc.pista8)
        {
            GetComponent<AudioSource>().Play();
            botonLibro.transform.DOShakeRotation(2f, new Vector3(0, 0, 13f), 15, 40f);
            gc.nombrePistas.Add("Pista-peso-balanza");
            gc.pistasEncontradas++;
            gc.pista8 = true;
            texto.color = Color.white;
            StartCoroutine(AlphaTextos());
            gc.PistaReciente = true;
            gc.SaveGameStatus();
        }
        
    }

    /// <summary>
    /// Each frame sets alpha = 1 - acAlpha(timer / time). With time 2 and a linear 0→1 curve, alpha
    /// is 1 at the start, 0.5 after one second and near 0 at the end.
    /// </summary>
    IEnumerator AlphaTextos()
    {
        float timer = 0;
        float evalAlpha;


        // timer grows after each evaluation, so the last alpha set comes from a fraction of at
        // most 1, and the text stays at that value.
        while (timer <= time)
        {
            evalAlpha = 1 - acAlpha.Evaluate(timer / time);

            Color color = texto.color;
            color.a = evalAlpha;
            texto.color = color;
            timer += Time.deltaTime;
            // Waits one frame, so timer follows Time.deltaTime and the fade lasts about time
            // seconds.
            yield return null;
		}
    }
}
