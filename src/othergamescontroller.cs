using UnityEngine;

/// <summary>
/// Menu buttons: go back to the main menu or open other games' store pages.
/// </summary>
public class othergamescontroller : MonoBehaviour {



    /// <summary>
    /// Loads the scene by its name, so the scene "Menu" must be in the build.
    /// </summary>
    private void Volver()
    {
        Application.LoadLevel("Menu");
    }

    private void BlocksQuiz()
    {

        string url = string.Empty;

        // Each button opens a fixed store page in the device's browser or store app.
        url = "https://play.google.com/store/apps/details?id=com.pelratra.blockquiz&hl=es";

        Application.OpenURL(url);

    }
    private void LostTown()
    {

        string url = string.Empty;

        url = "https://play.google.com/store/apps/details?id=com.pelratra.losttown&hl=es";

        Application.OpenURL(url);

    }
    private void Chronos()
    {

        string url = string.Empty;

        url = "https://play.google.com/store/apps/details?id=com.pelratra.chronosmission&hl=es";

        Application.OpenURL(url);

    }
    private void DreamBox()
    {

        string url = string.Empty;

        url = "https://play.google.com/store/apps/details?id=com.pelratra.dreambox&hl=es";

        Application.OpenURL(url);

    }
    private void Button()
    {

        string url = string.Empty;

        url = "https://play.google.com/store/apps/details?id=com.pelratra.buttons&hl=es";

        Application.OpenURL(url);

    }
    private void SkullIsland()
    {

        string url = string.Empty;

        url = "https://play.google.com/store/apps/details?id=com.pelratra.skullisland&hl=es";

        Application.OpenURL(url);

    }


}
