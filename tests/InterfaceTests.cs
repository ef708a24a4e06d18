/*
 * Exercises the menu, hint box, doors, guides, clue book, inventory visibility, visual effects and
 * language-bound texts through the shared Play helpers. Each fact declares the rooms it needs with
 * Room and a setup block, enters them, drives clicks and simulated time through Host, and checks
 * GameController fields, ES2 and PlayerPrefs keys, text objects and renderers.
 * LocalizationManager.CurrentLanguage is static, so facts that change it set it back where later
 * steps depend on a given language. Several facts save, restart and enter again to check what
 * persists.
 */
using System.Linq;
using System.Reflection;
using I2.Loc;
using TMPro;
using UnityEngine;
using Xunit;

public class InterfaceTests : Play
{
    /// <summary>
    /// Horizontal local position of the language marker; each language choice moves it to a fixed
    /// x.
    /// </summary>
    static float LuzRojaX => GameObject.Find("LuzRoja").transform.localPosition.x;

    [Fact]
    public void OptionsSwitchLanguageMoveTheMarkerAndRelabelTheMenu()
    {
        MenuScene();
        Enter("Menu");
        Assert.Equal("Reset game", Text("TextoReset"));
        Assert.Equal(-180, LuzRojaX);
        // Each tuple is the flag button to click, the language it must select, the marker x and
        // the localized Start label.
        var flags = new[] { ("Spain", "Spanish", -362f, "Empezar"), ("Alemania", "Japanese", 184f, "スタート"),
            ("Italia", "Italian", 365.5f, "Inizia"), ("England", "English", -180f, "Start"), ("Francia", "French", -1f, "Commencer") };
        foreach (var (flag, language, x, label) in flags)
        {
            Click(flag);
            Assert.Equal(language, LocalizationManager.CurrentLanguage);
            Assert.Equal(x, LuzRojaX);
            Assert.Equal(label, Text("TextoStart"));
        }
        // The last choice, French, must come back after Restart with its marker position and
        // label.
        Restart();
        Enter("Menu");
        Assert.Equal(-1f, LuzRojaX);
        Assert.Equal("Commencer", Text("TextoStart"));
    }

    [Fact]
    public void ResetClearsEveryFlagAndTheInventoryAlsoWhenAskedFromTheEnding()
    {
        MenuScene();
        Room<FinalReset>("final1", ":Fin:ChangeScene");
        Enter("Menu");
        Give("Woods", "Lupa");
        // Unlike the core flag fact, resetFromFinal is included here, so the reset must clear it
        // too.
        var flags = typeof(GameController).GetFields(BindingFlags.Public | BindingFlags.Instance).Where(f => f.FieldType == typeof(bool)).ToList();
        foreach (var f in flags) f.SetValue(Gc, true);
        Gc.historia = Gc.PistaReciente = true;
        Gc.nombrePistas.Add("Pista-arqueros");
        Gc.SaveGameStatus();
        // The page key set here must be deleted by the reset.
        PlayerPrefs.SetInt("current", 1);
        Click("ResetGame");
        Assert.All(flags, f => Assert.False((bool)f.GetValue(Gc), f.Name));
        Assert.False(Gc.historia || Gc.PistaReciente || ES2.Load<bool>("historia") || ES2.Load<bool>("puertaDespacho"));
        Assert.Empty(Gc.nombrePistas);
        Assert.False(PlayerPrefs.HasKey("current"));
        // Reset empties the live inventory while the saved list keeps one entry and the found
        // count drops to 0.
        Assert.Empty(Items);
        Assert.Single(ES2.LoadList<Sprite>("inventario"));
        Assert.Equal(0, ES2.Load<int>("encontrados"));
        // Reset stays on the menu, shows the localized confirmation in TextoReset and turns Start
        // back to the new-game label.
        Assert.Equal(Term("resetcomplete"), Text("TextoReset"));
        Assert.Equal("Start", Text("TextoStart"));

        // Second path: flags are saved before reaching final1, whose Fin button must return to
        // Menu with them and resetFromFinal cleared and the same confirmation shown.
        Save(g => g.historia = g.puertaAseo = true);
        Enter("final1");
        Assert.Equal("Menu", ClickThrough("Fin"));
        Assert.False(Gc.historia || Gc.puertaAseo || Gc.resetFromFinal);
        Assert.Equal(Term("resetcomplete"), Text("TextoReset"));
    }

    [Fact]
    public void MenuPanelSlidesAndLinksOpenTheirAddresses()
    {
        MenuScene();
        Room<othergamescontroller>("Opciones", ":Volver:Volver :BlocksQuiz:BlocksQuiz :LostTown:LostTown :Chronos:Chronos " +
            ":DreamBox:DreamBox :Boton:Button :SkullIsland:SkullIsland");
        Enter("Menu");
        Click("Options");
        // optionsOnFire is set at once on click; a quarter second in, the panel is between 800 and
        // 1100, and after half a second it rests at 0.
        Assert.True(ControlMenu.optionsOnFire);
        Host.RunSeconds(0.25f);
        Assert.InRange(GameObject.Find("PanelOpciones").transform.position.y, 800, 1100);
        Host.RunSeconds(0.25f);
        Assert.Equal(0, GameObject.Find("PanelOpciones").transform.position.y);
        // Closing moves the panel back to 1920 within half a second and clears optionsOnFire.
        Click("CerrarOpciones");
        Host.RunSeconds(0.5f);
        Assert.False(ControlMenu.optionsOnFire);
        Assert.Equal(1920, GameObject.Find("PanelOpciones").transform.position.y);
        // Each menu link button must hand its fixed address to the host's URL opener, read back
        // through LastOpenedUrl.
        var links = new[] { ("OtherGames", "ENTER YOUR DEVELOPER URL PAGE FOR GOOGLE PLAY"), ("Facebook", "https://www.facebook.com/ExampleGameStudio/"),
            ("Twitter", "https://twitter.com/examplegamestudio"),
            ("Contacto", "mailto:ENTER YOUR EMAIL FOR SUPPORT?subject=ENTER%20YOUR%20SUBJECT%20TITLE%20HERE&body=Write%20your%20message") };
        foreach (var (button, url) in links)
        {
            Click(button);
            Assert.Equal(url, Host.LastOpenedUrl);
        }
        Enter("Opciones");
        // On the Opciones scene each game button opens a store page whose id is the paired string.
        foreach (var (button, id) in new[] { ("BlocksQuiz", "blockquiz"), ("LostTown", "losttown"), ("Chronos", "chronosmission"),
            ("DreamBox", "dreambox"), ("Boton", "buttons"), ("SkullIsland", "skullisland") })
        {
            Click(button);
            Assert.Equal("https://play.google.com/store/apps/details?id=com.pelratra." + id + "&hl=es", Host.LastOpenedUrl);
        }
        Click("Volver");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void HintBoxShowsClosesAndKeepsItsFirstTimer()
    {
        // The sign uses the key muyalto; the hammer is a mesh-rendered pickup so its renderer can
        // be checked after it is taken.
        Room<ShowText>("Aseo", ":Cartel:showText", c =>
        {
            c.key = "muyalto";
            var item = World.Script<PushItemController>("Martillo");
            item.gameObject.AddComponent<MeshRenderer>();
            item.textToShow = "martillo";
            World.Button(item.gameObject, item.gameObject, "PushItem");
        });
        Enter("Aseo");
        var fondo = GameObject.Find("Pergamino").GetComponent<SpriteRenderer>();
        Click("Cartel");
        Assert.Equal(Term("muyalto"), Hint);
        Assert.True(fondo.enabled);
        // Two seconds after the sign's hint the hammer is clicked twice; only one copy is added
        // and its caption replaces the sign's.
        Host.RunSeconds(2);
        Click("Martillo");
        Click("Martillo");
        Assert.Equal("martillo", Hint);
        Assert.Equal(new[] { "martillo_inventario" }, Items);
        Assert.False(GameObject.Find("Martillo").GetComponent<MeshRenderer>().enabled);
        // One second later, three after the first hint, the text is empty and the scroll
        // background hidden.
        Host.RunSeconds(1);
        Assert.Equal("", Hint);
        Assert.False(fondo.enabled);
    }

    [Fact]
    public void KeyDoorTakesOnlyItsKeyThenLeads()
    {
        // The door needs Llave_cocina_inventario, leads to Cocina and shows "cerrada" while
        // locked.
        Room<OpenDoorController>("Comedor", "puerta:Puerta:FuncionAbrir", c =>
        {
            (c.Clave, c.scene, c.TextoCosasCerradas, c.SoyUnapuerta) = ("Llave_cocina_inventario", "Cocina", "cerrada", true);
        });
        Enter("Comedor");
        Assert.Equal("cerrada", HintOf("Puerta"));
        // The locked door plays a1 on entering; opening it plays a0.
        Assert.Equal("a1", Played("OpenDoorController"));
        Give("Woods", "llavecocina");
        Highlight("woods_inventory");
        // Any wrong highlighted item gives one of these three messages.
        Assert.Contains(HintOf("Puerta"), new[] { "Objeto erroneo prueba con otro", "Este objeto no sirve", "¿Quizas si tuviera otro objeto?" });
        Highlight("Llave_cocina_inventario");
        // Using the right key consumes it, leaving only the logs, and following the door then
        // reaches Cocina.
        Click("Puerta");
        Assert.Equal(new[] { "woods_inventory" }, Items);
        Assert.True(Shown("Puerta"));
        Assert.Equal("a0", Played("OpenDoorController"));
        Assert.Equal("Cocina", ClickThrough("Puerta"));
    }

    [Fact]
    public void GuideComesInAndEachCloseSetsItsFlagAndGuideFourEndsTheGame()
    {
        Room("Despacho", () =>
        {
            foreach (var key in new[] { "Guide1", "Guide2", "Guide3", "Guide5", "Guide4" })
            {
                // Each close button writes the lower-case form of its key as a true ES2 flag.
                var close = World.Script<CloseGuide>("Cerrar" + key);
                close.keyname = key;
                World.Button(close.gameObject, close.gameObject, "Close");
            }
        });
        Enter("Despacho");
        var personaje = GameObject.Find("Personaje").transform;
        foreach (var key in new[] { "Guide1", "Guide2", "Guide3", "Guide5", "Guide4" })
        {
            // ShowGuide must bring Personaje to (0, 80, -4) with the text in pista, and each close
            // must move it up to y 2500.
            GuiaController.ShowGuide(Term(key));
            Assert.Equal(new Vector3(0, 80, -4), personaje.localPosition);
            Assert.Equal(Term(key), Text("pista"));
            Click("Cerrar" + key);
            Assert.Equal(2500, personaje.localPosition.y);
            Assert.True(ES2.Load<bool>(key.ToLower()), key);
        }
        // The scene is unchanged right after the Guide4 close; following that close through
        // reaches final1.
        AssertStays("Despacho");
        Assert.Equal("final1", ClickThrough("CerrarGuide4"));
    }

    [Fact]
    public void EachClueIsCollectedOnceAndClueThreeWaitsForTheSeasons()
    {
        Room("SubLupa", () =>
        {
            var pista = Clue();
            // Each method name is also used as the name of the button that calls it.
            foreach (var m in new[] { "cogerPista", "cogerPista2", "cogerPista3", "cogerPista4", "cogerPista5", "cogerPista6", "cogerPista7", "CogerPista8" })
                World.Button(m, pista.gameObject, m);
        });
        Enter("SubLupa");
        var notice = GameObject.Find("TextPista").GetComponent<TextMeshPro>();
        // The notice starts transparent, appears at once on a pickup and fades: about 0.5 after
        // one second and 0 after about two, while the book button tilts and returns to 0 degrees.
        Assert.Equal(0, notice.color.a);
        Click("cogerPista2");
        Assert.True(notice.color.a > 0.9f);
        Host.RunSeconds(0.1f);
        Assert.NotEqual(0, GameObject.Find("BotonLibro").transform.localEulerAngles.z);
        Host.RunSeconds(0.9f);
        Assert.Equal(0.5f, notice.color.a, 1);
        Host.RunSeconds(1.1f);
        Assert.Equal(0, notice.color.a, 2);
        Assert.Equal(0, GameObject.Find("BotonLibro").transform.localEulerAngles.z, 2);
        // Repeating clue 2 adds nothing, and clue 3 is refused until the seasons puzzle is saved
        // as solved.
        Click("cogerPista2");
        Click("cogerPista3");
        Assert.Equal(new[] { "Pista_foto_vater" }, Gc.nombrePistas);
        Save(g => g.puzleEstacionesResuelto = true);
        foreach (var m in new[] { "cogerPista3", "cogerPista", "cogerPista4", "cogerPista5", "cogerPista6", "cogerPista7", "CogerPista8" }) Click(m);
        // Names are stored in pickup order, not method order: clue 2 first, then 3, 1 and 4 to 8.
        Assert.Equal(new[] { "Pista_foto_vater", "Pista_codigo_puerta_biblioteca", "Pista_cuadro_estaciones", "Pista_palancas_television",
            "Pista_puzle_dormitorio_2", "Pista-arqueros", "Pista_medallones_colores", "Pista-peso-balanza" }, Gc.nombrePistas);
        Restart();
        Enter("SubLupa");
        // After Restart the count, the recent flag, the first and eighth clue flags and all eight
        // names come back from saved data.
        Assert.Equal(8, Gc.pistasEncontradas);
        Assert.True(Gc.PistaReciente && Gc.pista1 && Gc.pista8);
        Assert.Equal(8, Gc.nombrePistas.Count);
    }

    /// <summary>
    /// Builds a clue book prefab with a cover sprite, a page renderer and forward, back and close
    /// buttons; BotonLibro instantiates it as Libro(Clone), and VerPistas gets its own button.
    /// </summary>
    static void Book() => Room("Recibidor", () =>
    {
        var libro = new GameObject("Libro");
        var book = libro.AddComponent<ManagerHints>();
        libro.AddComponent<DestroyBook>();
        book.hintSprite.Add(new Sprite { name = "portada" });
        book.CurrentItem = World.Child(libro, "Pagina").AddComponent<SpriteRenderer>();
        book.botonDerecha = World.Button(World.Child(libro, "Adelante"), libro, "SelectObject").AddComponent<tk2dSprite>();
        book.botoizquierda = World.Button(World.Child(libro, "Atras"), libro, "atrasPista").AddComponent<tk2dSprite>();
        World.Button(World.Child(libro, "CerrarLibro"), libro, "close");
        GameObject.Find("BotonLibro").GetComponent<BotonLibro>().libro = Host.Prefab(libro);
        World.Button("VerPistas", null, "VerPistas").AddComponent<BotonPistas>();
    });

    [Fact]
    public void ClueBookOpensOnTheNewestPagesWithinItsCluesAndCloses()
    {
        Book();
        Room<CerrarPistas>("pistas", ":Cerrar:Cerrar");
        Enter("Recibidor");
        Save(g => { g.nombrePistas.AddRange(new[] { "Pista_foto_vater", "Pista-arqueros", "Pista-peso-balanza" }); g.pistasEncontradas = 3; g.PistaReciente = true; });
        Click("BotonLibro");
        var book = GameObject.Find("Libro(Clone)").GetComponent<ManagerHints>();
        // With three saved clues and PistaReciente set, the book opens on page 3, the newest;
        // forward is dimmed to alpha 0.5 and does nothing there.
        Assert.Equal(3, book.CurrentSelected);
        Assert.Equal("Pista-peso-balanza", GameObject.Find("Pagina").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(0.5f, Tint("Adelante").a);
        Click("Adelante");
        Assert.Equal(3, book.CurrentSelected);
        // Back stops at page 1: the third click leaves it at 1, dims back and restores forward to
        // full alpha.
        foreach (var page in new[] { 2, 1, 1 })
        {
            Click("Atras");
            Assert.Equal(page, book.CurrentSelected);
        }
        Assert.Equal(0.5f, Tint("Atras").a);
        Assert.Equal(1f, Tint("Adelante").a);
        Assert.Equal("Pista_foto_vater", GameObject.Find("Pagina").GetComponent<SpriteRenderer>().sprite.name);
        // The open page is stored as current in PlayerPrefs; closing destroys the clone and saves
        // pistareciente as false, so reopening starts on stored page 1.
        Assert.Equal(1, PlayerPrefs.GetInt("current"));
        Click("CerrarLibro");
        Assert.Null(GameObject.Find("Libro(Clone)"));
        Assert.False(ES2.Load<bool>("pistareciente"));

        Click("BotonLibro");
        Assert.Equal(1, GameObject.Find("Libro(Clone)").GetComponent<ManagerHints>().CurrentSelected);
        // Four sprites: the cover added by Book plus the three saved clues.
        Assert.Equal(4, GameObject.Find("Libro(Clone)").GetComponent<ManagerHints>().hintSprite.Count);
        Click("VerPistas");
        Assert.Equal("pistas", Scene);
        Host.Frame();
        Click("Cerrar");
        Assert.Equal("Recibidor", Scene);
    }

    [Fact]
    public void CluePanelShowsTheNewestClueOnceUnlocked()
    {
        Room<PistasController>("pistas", ":Desbloquear:Desbloquear", c => c.textos = new GameObject("Textos").AddComponent<tk2dTextMesh>());
        Enter("pistas");
        Save(g => { g.nombrePistas.AddRange(new[] { "Pista_foto_vater", "Pista-arqueros" }); g.pistasEncontradas = 2; });
        // The text stays empty until Desbloquear, which counts two clues and shows the English
        // text for the newest one.
        Assert.Equal("", GameObject.Find("Textos").GetComponent<tk2dTextMesh>().text);
        Click("Desbloquear");
        Assert.Equal(2, GameObject.Find("PistasController").GetComponent<PistasController>().pistas);
        Assert.Equal("Archers", GameObject.Find("Textos").GetComponent<tk2dTextMesh>().text);
    }

    [Fact]
    public void IntroMarksTheStoryAndTheInventoryMenuButtonSavesAndLeaves()
    {
        Room<Intro3>("Intro1", ":Seguir:ChangeScene", c => c.scene = "EntradaCasa");
        Enter("Intro1");
        Assert.Equal("EntradaCasa", ClickThrough("Seguir"));
        // Passing the intro saves historia as true.
        Assert.True(ES2.Load<bool>("historia"));
        Give("Woods");
        Click("Resplandor");
        Gc.puertaAseo = true;
        // The menu button saves flags set after entering, such as puertaAseo, turns off the
        // highlight and saves the inventory with inventario_vacio ahead of the picked item.
        Click("BotonMenu");
        Assert.Equal("Menu", Scene);
        Assert.False(Iv.activateHighLight || Iv.Resplandor.enabled);
        Assert.True(ES2.Load<bool>("puertaAseo"));
        Assert.Equal(new[] { "inventario_vacio", "woods_inventory" }, ES2.LoadList<Sprite>("inventario").Select(s => s.name));
    }

    [Fact]
    public void InventoryHidesOnTheMenuIntrosAndEndings()
    {
        // At these build indexes the inventory frame, current item, the three buttons' colliders
        // and the highlight are off; at all others the frame, item and colliders are on.
        var hidden = new[] { 0, 2, 3, 4, 5, 6, 7, 8, 53, 54, 55 };
        for (int i = 0; i < Host.BuildList.Length; i++)
        {
            Host.LoadScene(Host.BuildList[i]);
            Host.Frame();
            var master = GameObject.Find("InventarioMaster");
            bool on = !hidden.Contains(i);
            Assert.Equal(on, master.GetComponent<SpriteRenderer>().enabled);
            Assert.Equal(on, GameObject.Find("CurrentItem").GetComponent<SpriteRenderer>().enabled);
            Assert.All(new[] { "Siguiente", "BotonMenu", "Resplandor" }, b => Assert.Equal(on, ColliderOn(b)));
            if (!on) Assert.False(Iv.Resplandor.enabled);
        }
    }

    [Fact]
    public void EffectsFlickerPulseKeepUprightAndFade()
    {
        Room("Buhardilla", () =>
        {
            var light = new GameObject("Luz").AddComponent<Light>();
            var flicker = light.gameObject.AddComponent<Flicker>();
            (flicker.minIntensity, flicker.maxIntensity) = (0.5f, 1.5f);
            World.Sprite("Cuchillo").gameObject.AddComponent<blinkAlpha>();
            World.Sprite("Zona").gameObject.AddComponent<touchzone>();
            var plate = new GameObject("Plato");
            World.Child(plate, "Ficha").AddComponent<FixRotation>().rotate = true;
            var fade = World.Button("Fundido", null, "FadeOut");
            fade.AddComponent<SpriteRenderer>().color = Color.black;
            fade.AddComponent<TestFade>();
            World.Button("FundidoBoton", fade, "FadeOut");
        });
        Enter("Buhardilla");
        // Fifty frames of intensity must stay within the configured 0.5 to 1.5 and vary by more
        // than 0.01.
        var intensities = Enumerable.Range(0, 50).Select(_ => { Host.Frame(); return GameObject.Find("Luz").GetComponent<Light>().intensity; }).ToList();
        Assert.All(intensities, i => Assert.InRange(i, 0.5f, 1.5f));
        Assert.True(intensities.Max() - intensities.Min() > 0.01f);
        // Both blinking sprites follow alpha = cos(2t) + 1 at the current time; touchzone also
        // sets blue to 137/255.
        Assert.Equal(Mathf.Cos(Time.time * 2) + 1, Tint("Cuchillo").a, 3);
        Assert.Equal(Mathf.Cos(Time.time * 2) + 1, Tint("Zona").a, 3);
        Assert.Equal(137f / 255, Tint("Zona").b);
        // FixRotation must keep the child's world z at 0 after its parent turns 90 degrees.
        GameObject.Find("Plato").transform.eulerAngles = new Vector3(0, 0, 90);
        Host.Frame();
        Assert.Equal(0, GameObject.Find("Ficha").transform.eulerAngles.z);

        var fader = GameObject.Find("Fundido");
        float Alpha() => fader.GetComponent<SpriteRenderer>().color.a;
        // TestFade takes the black sprite to alpha 0.01 or less within four seconds.
        Host.RunSeconds(4);
        Assert.True(Alpha() <= 0.01f);
        // Done twice to show the fade can be started again: the button brings alpha to 0.99 within
        // 400 frames and re-enables the collider, then it fades away again.
        for (int fadeOut = 0; fadeOut < 2; fadeOut++)
        {
            fader.GetComponent<BoxCollider2D>().enabled = false;
            Click("FundidoBoton");
            for (int i = 0; i < 400 && Alpha() < 0.99f; i++) Host.Frame();
            Assert.True(Alpha() >= 0.99f && fader.GetComponent<BoxCollider2D>().enabled);
            Host.RunSeconds(4);
            Assert.True(Alpha() <= 0.01f);
        }
    }

    [Fact]
    public void LanguageBoundTextsFollowJapanese()
    {
        Room("Despacho", () =>
        {
            var texto = new GameObject("Texto").AddComponent<TextMeshPro>();
            texto.fontSize = 40;
            texto.gameObject.AddComponent<JapaneseFontController>();
            var intro = new GameObject("Intro");
            intro.AddComponent<UnityEngine.UI.Text>();
            intro.AddComponent<JapaneseIntro>();
            var periodico = new GameObject("Periodico");
            World.Child(periodico, "TextoPeriodico");
            periodico.AddComponent<FixPeriodico>();
        });
        Enter("Despacho");
        var texto = GameObject.Find("Texto").GetComponent<TextMeshPro>();
        // Outside Japanese the controller uses Gabriola SDF2, keeps the set size 40 and uses line
        // spacing -25; Japanese switches to ja SDF2 at 28 and 15.
        Assert.Equal(("Gabriola SDF2", 40f, -25f), (texto.font.name, texto.fontSize, texto.lineSpacing));
        // In the starting language FixPeriodico removes TextoPeriodico; after switching to Spanish
        // and entering again it stays.
        Assert.Null(GameObject.Find("TextoPeriodico"));
        Assert.Equal(35, GameObject.Find("Intro").GetComponent<UnityEngine.UI.Text>().fontSize);
        LocalizationManager.CurrentLanguage = "Japanese";
        Assert.Equal(("ja SDF2", 28f, 15f), (texto.font.name, texto.fontSize, texto.lineSpacing));
        Assert.Same(Resources.Load<TMP_FontAsset>("ja SDF2"), texto.font);
        // While disabled the controller ignores language changes, so the Japanese font stays after
        // switching to Spanish; enabling it under Japanese applies size 28 again.
        texto.GetComponent<JapaneseFontController>().enabled = false;
        LocalizationManager.CurrentLanguage = "Spanish";
        Assert.Equal("ja SDF2", texto.font.name);
        LocalizationManager.CurrentLanguage = "Japanese";
        texto.GetComponent<JapaneseFontController>().enabled = true;
        Assert.Equal(28f, texto.fontSize);
        LocalizationManager.CurrentLanguage = "Spanish";

        Enter("Despacho");
        Assert.NotNull(GameObject.Find("TextoPeriodico"));
        // JapaneseIntro sets 35 with spacing 0.5 outside Japanese and 25 with spacing 1 in
        // Japanese, each applied on entering.
        Assert.Equal((35, 0.5f), (GameObject.Find("Intro").GetComponent<UnityEngine.UI.Text>().fontSize, GameObject.Find("Intro").GetComponent<UnityEngine.UI.Text>().lineSpacing));
        LocalizationManager.CurrentLanguage = "Japanese";
        Enter("Despacho");
        Assert.Equal((25, 1f), (GameObject.Find("Intro").GetComponent<UnityEngine.UI.Text>().fontSize, GameObject.Find("Intro").GetComponent<UnityEngine.UI.Text>().lineSpacing));
    }
}
