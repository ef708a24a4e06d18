/*
 * Marks historia on the GameController, saves, and fades to the scene set in the Inspector when
 * ChangeScene is called.
 */
using UnityEngine;

public class Intro3 : MonoBehaviour
{
    public string scene;
    Transition tr;
    GameController gc;
    void Start()
    {
        if(tr == null)
        {
            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        }
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
    }
	/// <summary>
	/// Start must have run first, or gc and tr are still null.
	/// </summary>
	public void ChangeScene()
    {
        gc.historia = true;
        gc.SaveGameStatus();
        tr.sceneToChange = scene;
        tr.fadedNow = true;
    }
}
