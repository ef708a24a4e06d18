/*
 * Runs the options menu: it switches the localization language, moves a red marker sprite to the
 * chosen language, and wipes saved progress. Awake gets the game state and inventory singletons.
 * Start localizes the reset label, places the marker and, if the game state asks for a reset from
 * the ending, runs ResetGame at once. Each language method sets the enum and
 * LocalizationManager.CurrentLanguage, then calls ControlIdiomas, which also tells ControlMenu to
 * refresh its text. ResetGame clears the progress flags and clue list, saves, and removes the
 * found items from the inventory.
 */
using System;
using DG.Tweening;
using I2.Loc;
using TMPro;
using UnityEngine;

public class Opciones : MonoBehaviour
{
    /// <summary>
    /// myidiomas holds the last language button pressed; Start never sets it from the current
    /// language.
    /// </summary>
    public enum idiomas{spanish, english, japanese, italy, france};
    public idiomas myidiomas;
    public GameController gc;
    public InventoryController iv;
    public TextMeshPro resetText;
    public tk2dSprite luzRoja;
    public ControlMenu cm;
    
    /// <summary>
    /// Read in Awake so gc and iv are set before Start, which may call ResetGame on them.
    /// </summary>
    void Awake()
    {
        gc = GameController._controller;
        iv = InventoryController._instance;
    }


    private void Start()
    {
        resetText.text = LocalizationManager.GetTermTranslation ("resetgames");
        ControlIdiomas();

        if (gc.resetFromFinal)
        {
            ResetGame();

        }
    }

    void ControlIdiomas()
    {
        // Languages are matched with Contains, so a name such as "English (United States)" still
        // takes its branch. A language that matches none leaves the marker where it was, and
        // UpdateText still runs.
        if (LocalizationManager.CurrentLanguage.Contains("Spanish"))
        {
            // Only x differs between languages and y stays 108, so the marker slides sideways
            // between set positions.
            luzRoja.transform.localPosition = new Vector3(-362f, 108, 0);
        }
        else if (LocalizationManager.CurrentLanguage.Contains("English"))
        {
            luzRoja.transform.localPosition = new Vector3(-180f, 108, 0);

        }
        else if (LocalizationManager.CurrentLanguage.Contains("French"))
        {
            luzRoja.transform.localPosition = new Vector3(-1f, 108, 0);

        }
        else if (LocalizationManager.CurrentLanguage.Contains("Italian"))
        {
            luzRoja.transform.localPosition = new Vector3(365.5f, 108, 0);

        }
        else if (LocalizationManager.CurrentLanguage.Contains("Japanese"))
        {
            luzRoja.transform.localPosition = new Vector3(184, 108, 0);

        }

        // Runs on every path, so ControlMenu redraws its labels in the language just chosen.
        cm.UpdateText();
    }

    public void Spain()
    {
        myidiomas = idiomas.spanish;
        LocalizationManager.CurrentLanguage = "Spanish";
        ControlIdiomas();
    }

    public void England()
    {
        myidiomas = idiomas.english;
        LocalizationManager.CurrentLanguage = "English";

        ControlIdiomas();

    }

    public void Alemania()
    {
        myidiomas = idiomas.japanese;
        LocalizationManager.CurrentLanguage = "Japanese";
        ControlIdiomas();
    }

    public void Italia()
    {
        myidiomas = idiomas.italy;
        LocalizationManager.CurrentLanguage = "Italian";

        ControlIdiomas();
    }

    public void Francia()
    {
        myidiomas = idiomas.france;
        LocalizationManager.CurrentLanguage = "French";

        ControlIdiomas();
    }

    void ResetGame()
    {
        Debug.Log("reseteando");
        resetText.text = LocalizationManager.GetTermTranslation ("reseteando");
        // The fields below go back to false and the counters to zero, bringing the game state back
        // to a new game before it is saved.
        gc.historia = false;
        gc.controlScenes = 0;
        gc.pista1 = false;
        gc.pista2 = false;
        gc.pista3 = false;
        gc.pista4 = false;
        gc.pista5 = false;
        gc.pista6 = false;
        gc.pista7 = false;
        gc.pista8 = false;
        gc.Guide1 = false;
        gc.Guide2 = false;
        gc.Guide3 = false;
        gc.Guide4 = false;
        gc.Guide5 = false;
        gc.pistasEncontradas = 0;
        gc.PistaReciente = false;
        // nombrePistas is cleared along with pistasEncontradas = 0. PistasController uses that
        // count as a 1-based index into the list, so the list and the count must stay in step.
        gc.nombrePistas.Clear();
        gc.puertaEntradaMansion = false;
        gc.puertaAseo = false;
        gc.puertaBiblioteca = false;
        gc.puertaComedor = false;
        gc.puertaCocina = false;
        gc.puertaCobertizo = false;
        gc.puertaExclavos = false;
        gc.puertaDormDchaExclavos = false;
        gc.puertaDormIzqExclavos = false;
        gc.puertaAseoExclavos = false;
        gc.puertaAseoSup = false;
        gc.puertaDormitorio1 = false;
        gc.puertaBuhardilla = false;
        gc.puertaDormitorio2 = false;
        gc.puertaDormitorio3 = false;
        gc.puertaPintura = false;
        gc.puertaDespacho = false;
        gc.llaveEntradaMansion = false;
        gc.palanca = false;
        gc.palancaUsada = false;
        gc.tapaAbierta = false;
        gc.puzleEstacionesResuelto = false;
        gc.tapaWcAbierta = false;
        gc.cajonAseoExclavosAbierto = false;
        gc.llaveCocina = false;
        gc.llaveCocinaUsada = false;

        gc.agujagramofono = false;
        gc.agujagramofonousada = false;
        gc.llavepiano = false;
        gc.puzlepiano = false;
        gc.troncos = false;
        gc.puzleExclavos = false;

        gc.patacabra = false;
        gc.lupa = false;
        gc.lupausada = false;
        gc.puzleDormitorio2 = false;
    
        gc.cizalla = false;
        gc.cizallaUsada = false;
        gc.troncosusados = false;
        gc.patacabrausada = false;
        gc.medallonrojo = false;
        gc.medallonrojousado = false;
        gc.martillo = false;
        gc.martilloUsado = false;
        gc.puertaNevera = false;
        gc.espejo = false;
        gc.llaveDorm1Exclavos= false;
        gc.medallonVerde=false;
        gc.medallonVerdeUsado=false;
        gc.puzleDorm3 = false;

        gc.pomo = false;
        gc.pomousado = false;
        gc.puzlepiano = false;
        gc.medallonazul = false;
        gc.medallonazulusado = false;
        gc.fichas = false;
        gc.fichasusadas = false;
        gc.cajafuerte = false;
        gc.medallonamarillo = false;
        gc.medallonamarillousado = false;
        gc.cajondorm1 = false;
        gc.ganzua = false;
        gc.puzleParejas = false;
    gc.puzleArmario = false;
        gc.puertaArmario = false;
        gc.papel1 = false;
        gc.papel2 = false;
        gc.papel3 = false;
        gc.puzleCronologico = false;
        gc.alicates = false;
        gc.alicatesusados = false;
        
        gc.pesa = false;
        gc.pesausada = false;
        gc.puzlebibliopesa = false;
        
        gc.manivela = false;
        gc.manivelausada = false;
        gc.PuzleReloj = false;
        gc.llaveHerramientas = false;
        gc.llaveHerramientasUsadas = false;
        gc.navaja = false;
        gc.navajausada = false;
        gc.papel1Usado = false;
        gc.papel2Usado = false;
        gc.papel3Usado = false;
        gc.cartaleida = false;
        // resetFromFinal is cleared with the rest, so a later Start of this menu does not run the
        // reset again unless the flag is set anew.
        gc.resetFromFinal = false;
        
        
        gc.nombrePistas.Clear();
        // Saved after every field above is cleared, so the stored status matches the wiped state;
        // the "current" PlayerPrefs key is deleted after that.
        gc.SaveGameStatus();
        PlayerPrefs.DeleteKey("current"); 
        
        // The selection goes back to index 0 and the highlight is turned off before items are
        // removed, so no selection points at an index that RemoveRange is about to drop.
        iv.CurrentSelected = 0;
        iv.activateHighLight = false;
        iv.Resplandor.enabled = false;
        // Removes itemsEncontrados entries starting at index 1 and keeps index 0. For example,
        // with 3 found items and 4 entries, indices 1–3 are removed and one entry remains.
        // RemoveRange throws if the list has fewer than 1 + itemsEncontrados entries.
        iv.items.RemoveRange(1, iv.itemsEncontrados);
        iv.itemsEncontrados = 0;
        iv.SaveInventory(); 
        Debug.Log("reseteado");
        resetText.text = LocalizationManager.GetTermTranslation ("resetcomplete");
        
        cm.UpdateText();

    }

    void Contacto()
    {
        string person_email = "ENTER YOUR EMAIL FOR SUPPORT";
        // Subject and body are escaped so that spaces and symbols survive as query values of the
        // mailto URI.
        string subject = MyEscapeURL("ENTER YOUR SUBJECT TITLE HERE");
        string body = MyEscapeURL("Write your message");
        Application.OpenURL("mailto:" + person_email + "?subject=" + subject + "&body=" + body);
    }

    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }


}
