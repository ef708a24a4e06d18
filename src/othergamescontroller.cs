/*
 * Menu handlers for a list of other games. Volver loads the scene named "Menu" through
 * Application.LoadLevel. Each other method opens one store listing page with Application.OpenURL,
 * which hands off to the browser or store app.
 */
using UnityEngine;

public class othergamescontroller : MonoBehaviour {



    private void Volver()
    {
        // Loads by name, so a scene called "Menu" must be in the build's scene list.
        Application.LoadLevel("Menu");
    }

    private void BlocksQuiz()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelratra.blockquiz&hl=es");

    }
    private void LostTown()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelratra.losttown&hl=es");

    }
    private void Chronos()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelratra.chronosmission&hl=es");

    }
    private void DreamBox()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelratra.dreambox&hl=es");

    }
    private void Button()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelratra.buttons&hl=es");

    }
    private void SkullIsland()
    {

        Application.OpenURL("https://play.google.com/store/apps/details?id=com.pelratra.skullisland&hl=es");

    }


}
