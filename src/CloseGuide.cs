/*
 * Records on the GameController that the guide named by keyname has been closed, saves, and then
 * closes the guide through GuiaController. Start caches the GameController and the fader. Close
 * sets the matching flag, and every call to Close runs SaveGameStatus before
 * GuiaController.CloseGuide, even when keyname matches no case.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class CloseGuide : MonoBehaviour {

    private GameController gc;
    public string keyname;
    private Transition tr;


    void Start () {
        if (gc == null) { gc = GameObject.Find("GameController").GetComponent<GameController>(); }
        if (tr == null) { tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>(); }
    }
	
	void Close()
    {
        if (keyname=="Guide1")
        {
            gc.Guide1 = true;
        }
        if (keyname == "Guide2")
        {
            gc.Guide2 = true;
        }
        if (keyname == "Guide3")
        {
            gc.Guide3 = true;
        }
        if (keyname == "Guide5")
        {
            gc.Guide5 = true;
        }
        // Guide4 works in two steps. The first close only sets the flag. A later close, with the
        // flag already set, also fades to "final1".
        if (keyname == "Guide4")
        {
            if (!gc.Guide4)
            {
                gc.Guide4 = true;
            }
            else
            {
                tr.sceneToChange = "final1";
                tr.fadedNow = true;
            }
        }
        gc.SaveGameStatus();
        GuiaController.CloseGuide();
    }

    IEnumerator Change()
    {
        yield return new WaitForSeconds(1.0f);
        SceneManager.LoadScene("finalparteuno");
    }
}
