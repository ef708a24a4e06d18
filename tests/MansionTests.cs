/*
 * Walks the mansion's puzzle rooms one at a time: each fact declares a room controller with the
 * objects it drives, gives or highlights inventory items, clicks, and checks visibility, played
 * clips, flags saved through GameController or ES2 and the scene reached. Wrong-item, consumption
 * and stay checks go through the Play helpers, so every room is judged by the same rules. Flags
 * set on Gc and saved with SaveGameStatus are read back by entering the room again, which is how
 * later puzzle states are reached without solving the earlier ones.
 */
using System.Collections.Generic;
using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class MansionTests : Play
{
    /// <summary>
    /// Builds the entrance closeup: the mailbox key under CogerLlave, a mailbox script sharing the
    /// Puerta sprite with the door script, and two door clips named abrir and cerrada.
    /// </summary>
    static void SubEntrada() => Room<CogerLlave>("SubEntrada", "llave:Llave:CogerLlaveBuzon", c =>
    {
        var buzon = World.Script<minibuzon>("minibuzon");
        buzon.buzon = World.Sprite("Buzon");
        var puerta = World.Script<AbirPuertaEntrada>("AbirPuertaEntrada");
        puerta.audios = World.Clips("abrir", "cerrada");
        puerta.puerta = buzon.puertaentrada = World.Sprite("Puerta", puerta.gameObject, "AbriPuerta");
        puerta.puertaOscura = World.Sprite("PuertaOscura");
    });

    /// <summary>
    /// The hall controller with its three doors, the light screen, the fuse-box lid and four ways
    /// out, each wired to its own method.
    /// </summary>
    static void Recibidor() => Room<ControlRecibidor>("Recibidor",
        "puertaAseo:PuertaAseo:AbrirAseo puertaComedor:PuertaComedor:AbrirComedor puertaBiblioteca:PuertaBiblioteca:AbrirBiblioteca " +
        "pantallaLuz tapa:Tapa:AbrirTapa :IrDerecha:IrDerecha :IrIzquierda:IrIzquierda :IrPuzleComoda:IrPuzleComoda :IrPuzleCodigos:IrPuzleCodigos");

    [Fact]
    public void ExteriorShowsEachDoorByItsOwnFlag()
    {
        Room<MiniPuertasExterior>("EntradaCasa", "puertaMansion puertaCobertizo puertaExclavos");
        Enter("EntradaCasa");
        // Each door sprite is shown only when its own flag is saved; setting one leaves the others
        // hidden.
        Assert.False(Shown("puertaMansion") || Shown("puertaCobertizo") || Shown("puertaExclavos"));
        Gc.puertaCobertizo = true;
        Gc.SaveGameStatus();
        Enter("EntradaCasa");
        Assert.True(Shown("puertaCobertizo") && !Shown("puertaMansion") && !Shown("puertaExclavos"));
        Gc.puertaCobertizo = false;
        Gc.puertaEntradaMansion = Gc.puertaExclavos = true;
        Gc.SaveGameStatus();
        Enter("EntradaCasa");
        Assert.True(!Shown("puertaCobertizo") && Shown("puertaMansion") && Shown("puertaExclavos"));
    }

    [Fact]
    public void MailboxKeyIsTakenOnceAndStaysTaken()
    {
        SubEntrada();
        Enter("SubEntrada");
        Assert.True(Shown("Llave"));
        // A second click adds no copy; the key sprite turns transparent and stays so after
        // Restart, where clicking again adds nothing.
        Click("Llave");
        Click("Llave");
        Assert.Equal(new[] { "Llave_entrada_mansion_inventario" }, Items);
        Assert.Equal(Color.clear, Tint("Llave"));

        Restart();
        Enter("SubEntrada");
        Assert.True(Gc.llaveEntradaMansion);
        Assert.Equal(Color.clear, Tint("Llave"));
        Click("Llave");
        Assert.Single(Items);
    }

    [Fact]
    public void FrontDoorTakesOnlyItsKeyThenLeadsToTheHall()
    {
        SubEntrada();
        Enter("SubEntrada");
        Assert.Equal(Term("cerradaconllave"), HintOf("Puerta"));
        Assert.Equal("cerrada", Played("Puerta"));
        Give("Woods", "Llave");
        // Sixty wrong-item highlights must produce exactly the set of wrong-item messages, so
        // every message appears and no other.
        var hints = new HashSet<string>();
        for (int i = 0; i < 60; i++)
        {
            Highlight("woods_inventory");
            hints.Add(HintOf("Puerta"));
        }
        Assert.Equal(WrongItemHints.ToHashSet(), hints);
        // The logs are tried first, then the entrance key, with 1 matching the one item left
        // afterwards.
        WrongThenRight("Puerta", "woods_inventory", "Llave_entrada_mansion_inventario", 1);
        Assert.True(Shown("Puerta"));
        Assert.Equal("abrir", Played("Puerta"));
        // The opened door keeps the scene at first; after Restart, following it reaches Recibidor.
        AssertStays("SubEntrada");

        Restart();
        Enter("SubEntrada");
        Assert.True(Gc.puertaEntradaMansion && Shown("Puerta"));
        Assert.Equal("Recibidor", ClickThrough("Puerta"));
    }

    [Fact]
    public void HallNeedsPowerThenOpensItsDoorsAndWays()
    {
        Recibidor();
        Enter("Recibidor");
        // Without power every door and way answers with the noluz hint.
        foreach (var way in new[] { "PuertaAseo", "PuertaComedor", "PuertaBiblioteca", "IrDerecha", "IrIzquierda", "IrPuzleComoda", "IrPuzleCodigos" })
            Assert.Equal(Term("noluz"), HintOf(way));
        Assert.Equal(Color.clear, Tint("Tapa"));
        // The lid starts transparent; the first click opens it, sets tapaAbierta and plays a3 on
        // the screen, after which it asks for the lever.
        Click("Tapa");
        Assert.True(Gc.tapaAbierta && Shown("Tapa"));
        Assert.Equal("a3", Played("pantallaLuz"));
        Assert.Equal(Term("palanca"), HintOf("Tapa"));

        Give("palanca-inventario");
        Highlight("palanca-inventario");
        Click("Tapa");
        // Using the lever leaves no items, saves palancaUsada, shows the first guide with
        // Personaje at y 80 and swaps the lid to the lit panel sprite.
        AssertConsumed("palanca-inventario", 0);
        Assert.True(Gc.palancaUsada && ES2.Load<bool>("palancaUsada"));
        Assert.Equal(Term("Guide1"), Text("pista"));
        Assert.Equal(80, GameObject.Find("Personaje").transform.localPosition.y);
        Assert.Equal("Cuadro-electrico-encendido", Sprite("Tapa"));
        Assert.True(Shown("pantallaLuz"));

        // The library door keeps the cerradapanel hint until its own flag is set.
        Assert.Equal(Term("cerradapanel"), HintOf("PuertaBiblioteca"));
        // The toilet door opens on the first click and leads to Aseo only when followed through.
        Click("PuertaAseo");
        Assert.True(Gc.puertaAseo && Shown("PuertaAseo"));
        AssertStays("Recibidor");
        Assert.Equal("Aseo", ClickThrough("PuertaAseo"));
        var ways = new[] { ("PuertaComedor", "Comedor"), ("IrDerecha", "PasilloDerecha"), ("IrIzquierda", "PasilloIzquierda"),
            ("IrPuzleComoda", "SubPuzleComoda"), ("IrPuzleCodigos", "Subpuzlecodigos"), ("PuertaBiblioteca", "Biblioteca") };
        Gc.puertaBiblioteca = true;
        Gc.SaveGameStatus();
        foreach (var (way, scene) in ways)
        {
            Enter("Recibidor");
            // Only the dining door needs an opening click first; the others lead away directly.
            if (way == "PuertaComedor") Click(way);
            Assert.Equal(scene, ClickThrough(way));
        }
    }

    [Fact]
    public void ToiletLidOpensThenLeadsToTheScreen()
    {
        Room<ControlTapa>("Aseo", "tapa:Tapa:AbrirTapa");
        Enter("Aseo");
        Assert.Equal(Color.clear, Tint("Tapa"));
        Click("Tapa");
        // The lid opens on the first click, saving tapawc, and following it then reaches
        // SubPantallaTapaVater.
        Assert.True(Shown("Tapa") && ES2.Load<bool>("tapawc"));
        AssertStays("Aseo");
        Assert.Equal("SubPantallaTapaVater", ClickThrough("Tapa"));
    }

    [Fact]
    public void DiningRoomTakesTheKitchenKeyAndNeedleThenGivesTheMagnifier()
    {
        Room<ControlComedor>("Comedor", "puertaCocina:PuertaCocina:AbrirCocina lupa:Lupa:CogerLupa aguja:Aguja:UsarAguja cajon");
        Enter("Comedor");
        Assert.Equal(Term("accesococina"), HintOf("PuertaCocina"));
        Assert.Equal(Term("aguja"), HintOf("Aguja"));
        // The magnifier can't be taken before the drawer opens.
        Click("Lupa");
        Assert.Empty(Items);

        Give("llavecocina", "aguja");
        Highlight("Llave_cocina_inventario");
        Click("PuertaCocina");
        // The kitchen key is consumed leaving the needle; the needle then leaves nothing, opens
        // the drawer, enables the magnifier's collider and disables its own.
        AssertConsumed("Llave_cocina_inventario", 1);
        Assert.True(Shown("PuertaCocina") && Gc.puertaCocina);
        Highlight("Aguja_gramofono");
        Click("Aguja");
        AssertConsumed("Aguja_gramofono", 0);
        Assert.True(Shown("cajon") && ColliderOn("Lupa") && !ColliderOn("Aguja"));
        // Two clicks take one magnifier, after which its sprite is transparent.
        Click("Lupa");
        Click("Lupa");
        Assert.Equal(new[] { "Lupa_inventario" }, Items);
        Assert.Equal(Color.clear, Tint("Lupa"));
        Assert.Equal("Cocina", ClickThrough("PuertaCocina"));
    }

    [Fact]
    public void KitchenGivesLogsAndTheHammerOnlyFromTheOpenFridge()
    {
        Room<CogerTroncos>("Cocina", "tronco:Woods:CogerLlaveBuzon martillo:Martillo:CogerMartillo nevera:Nevera:AbrirNevera");
        Enter("Cocina");
        // The hammer ignores clicks until the fridge is open; two clicks on the logs add one.
        Click("Martillo");
        Click("Woods");
        Click("Woods");
        Assert.Equal(new[] { "woods_inventory" }, Items);
        // The fridge opens once: its collider turns off, the hammer shows and the sound plays a
        // single time.
        Click("Nevera");
        Click("Nevera");
        Assert.True(Shown("Nevera") && !ColliderOn("Nevera") && Shown("Martillo"));
        Assert.Equal(1, GameObject.Find("Nevera").GetComponent<AudioSource>().playCount);
        Click("Martillo");
        Click("Martillo");
        Assert.Equal(new[] { "woods_inventory", "martillo_inventario" }, Items);
        Assert.True(ES2.Load<bool>("martillo") && ES2.Load<bool>("puertanevera"));
    }

    [Fact]
    public void LibraryShowsItsFlagsAndLeadsByThem()
    {
        Room<ControlBiblioteca>("Biblioteca", "puertaPintura:PuertaPintura:AbrirPintura puertaDespacho:PuertaDespacho:AbrirDespacho " +
            "mverde mrojo lupamesa mazul mamarillo compuerta :Panel:IrPuzlePanel");
        Enter("Biblioteca");
        var sprites = new[] { "mverde", "mrojo", "mazul", "mamarillo", "lupamesa", "compuerta", "PuertaPintura", "PuertaDespacho" };
        // With no flags saved none of the eight sprites show, neither door leaves and the panel
        // leads to Subnumerobiblio.
        Assert.DoesNotContain(sprites, Shown);
        Click("PuertaPintura");
        Click("PuertaDespacho");
        AssertStays("Biblioteca");
        Assert.Equal("Subnumerobiblio", ClickThrough("Panel"));

        // These seven flags show every sprite but PuertaDespacho, and the panel now leads to
        // SubCirculo.
        Gc.medallonVerdeUsado = Gc.medallonrojousado = Gc.medallonazulusado = Gc.medallonamarillousado = true;
        Gc.lupausada = Gc.puzlebibliopesa = Gc.puertaPintura = true;
        Gc.SaveGameStatus();
        Enter("Biblioteca");
        Assert.All(sprites.Take(7), s => Assert.True(Shown(s), s));
        Assert.Equal("SubCirculo", ClickThrough("Panel"));
        Enter("Biblioteca");
        Assert.Equal("Pintura", ClickThrough("PuertaPintura"));

        // Once puertaDespacho is saved the panel no longer leaves the library and the study door
        // leads to Despacho.
        Gc.puertaDespacho = true;
        Gc.SaveGameStatus();
        Enter("Biblioteca");
        Click("Panel");
        AssertStays("Biblioteca");
        Assert.Equal("Despacho", ClickThrough("PuertaDespacho"));
    }

    [Fact]
    public void MagnifierRevealsTheBedroomTwoClue()
    {
        Room<ControlLupa>("SubLupa", "backgroundLupa::UsarLupa", c => c.pista = Clue());
        Enter("SubLupa");
        Assert.Equal(Term("lupatexto"), HintOf("backgroundLupa"));
        Give("Lupa");
        Highlight("Lupa_inventario");
        Click("backgroundLupa");
        // Using the magnifier consumes it, sets pista5, saves lupausada and adds one clue name.
        AssertConsumed("Lupa_inventario", 0);
        Assert.True(Shown("backgroundLupa") && Gc.pista5 && ES2.Load<bool>("lupausada"));
        Assert.Equal(new[] { "Pista_puzle_dormitorio_2" }, Gc.nombrePistas);
    }

    [Fact]
    public void EachMedallionFitsOnlyItsSocketAndTheFourthOpensThePainting()
    {
        Room<ControlMedallones>("SubMedallones", "medallonverde:Verde:MedallonVerde medallonrojo:Rojo:MedallonRojo " +
            "medallonazul:Azul:MedallonAzul medallonamarillo:Amarillo:MedallonAmarillo", c => c.pista = Clue());
        Enter("SubMedallones");
        Assert.Equal(Term("medallon"), HintOf("Rojo"));
        // Five items: the logs plus four medallions.
        Give("Woods", "medallon", "medallonverde", "medallonazul", "medallonamarillo");
        var sockets = new[] { ("Rojo", "Medallion_rojo_inventario"), ("Verde", "Medallon_verde_inventario"),
            ("Azul", "Medallon_azul_inventario"), ("Amarillo", "Medallon_amarillo_inventario") };
        for (int i = 0; i < 4; i++)
        {
            var (socket, medallion) = sockets[i];
            // Each socket is first offered the next socket's medallion, and the last one the logs,
            // which must give the wrong-item response and leave the painting closed.
            Highlight(i < 3 ? sockets[i + 1].Item2 : "woods_inventory");
            Click(socket);
            AssertWrongItem();
            Assert.False(Gc.puertaPintura);
            Highlight(medallion);
            Click(socket);
            // The right medallion is consumed: with five items at the start, 4 - i remain, so
            // after the fourth only the logs are left.
            AssertConsumed(medallion, 4 - i);
            Assert.True(Shown(socket));
        }
        // Filling all four sockets sets pista7, saves puertaPintura and shows the heoidoalgo hint.
        Assert.True(Gc.pista7 && ES2.Load<bool>("puertaPintura"));
        Assert.Equal(Term("heoidoalgo"), Hint);
    }

    [Fact]
    public void PaintingHidesItsDrawerUntilThePortraitsAreInOrder()
    {
        Room<ControlPintura>("Pintura", "alicates:alicates:CogerAlicates pesa:pesa:CogerPesa cajon puzle:Puzle:IrAPuzle");
        Enter("Pintura");
        Click("alicates");
        Click("pesa");
        // Before puzleCronologico the alicates, pesa and cajon sprites are hidden and clicks give
        // nothing; the puzzle shows its unordered sprite and leads to SubCronologico.
        Assert.Empty(Items);
        Assert.DoesNotContain(new[] { "alicates", "pesa", "cajon" }, Shown);
        Assert.Equal("Retratos desordenados", Sprite("Puzle"));
        Assert.Equal("SubCronologico", ClickThrough("Puzle"));

        Gc.puzleCronologico = true;
        Gc.SaveGameStatus();
        Enter("Pintura");
        Assert.All(new[] { "alicates", "pesa", "cajon" }, s => Assert.True(Shown(s)));
        // Each pickup is taken once across two clicks, the puzzle click keeps the scene, and both
        // pickups hide.
        foreach (var item in new[] { "alicates", "pesa", "alicates", "pesa", "Puzle" }) Click(item);
        Assert.Equal(new[] { "Alicates_inventario", "Pesa_inventario" }, Items);
        AssertStays("Pintura");
        Assert.False(Shown("alicates") || Shown("pesa"));
    }

    [Fact]
    public void StudyArmchairTakesTheKnifeThenGivesTheThirdPiece()
    {
        Room<ControlDespacho>("Despacho", "descocido carta1 carta2 carta3 sincarta :Sillon:UsarNavaja");
        Enter("Despacho");
        // The guide text is Guide4 until Guide4 and all three paper flags are saved, when it
        // becomes Guide3 and the three letter pieces show.
        Assert.Equal(Term("Guide4"), Text("pista"));
        Assert.Equal(Term("silloncosido"), HintOf("Sillon"));
        Give("Woods", "navaja");
        // The knife unstitches the armchair; two more clicks add the third piece once and show
        // sincarta in place of descocido.
        WrongThenRight("Sillon", "woods_inventory", "Navaja_inventario", 1);
        Assert.True(Shown("descocido"));
        Click("Sillon");
        Click("Sillon");
        Assert.Equal(new[] { "woods_inventory", "trozo_carta_3_inventario" }, Items);
        Assert.True(Shown("sincarta") && !Shown("descocido"));

        Gc.Guide4 = Gc.papel1Usado = Gc.papel2Usado = Gc.papel3Usado = true;
        Gc.SaveGameStatus();
        Enter("Despacho");
        Assert.Equal(Term("Guide3"), Text("pista"));
        Assert.True(Shown("carta1") && Shown("carta2") && Shown("carta3"));
    }

    /// <summary>
    /// Letter room with three slots, a hidden language panel and a hidden read button whose label
    /// is in TextoLeer.
    /// </summary>
    static void Carta() => Room<ControlCarta>("Subcarta", "carta1:Carta1:UsarCarta1 carta2:Carta2:UsarCarta2 carta3:Carta3:UsarCarta3", c =>
    {
        c.idiomas = new GameObject("Idiomas");
        c.idiomas.SetActive(false);
        c.boton = World.Button("Leer", c.gameObject, "AbrirCarta");
        c.text = World.Child(c.boton, "TextoLeer").AddComponent<TextMeshPro>();
        c.boton.SetActive(false);
    });

    [Fact]
    public void LetterTakesItsPiecesThenReadsOutsideEnglish()
    {
        Carta();
        Enter("Subcarta");
        Assert.Equal(Term("unmural"), HintOf("Carta3"));
        Give("Papel", "papel2", "descocido");
        Highlight("trozo_carta_2_inventario");
        Click("Carta1");
        // A piece on the wrong slot gives the wrong-item response.
        AssertWrongItem();
        Highlight("trozo_carta_1_inventario");
        Click("Carta3");
        Highlight("trozo_carta_2_inventario");
        Click("Carta2");
        Assert.True(Shown("Carta1") && Shown("Carta2") && !Shown("Carta3"));
        Highlight("trozo_carta_3_inventario");
        Click("Carta3");
        // After the third piece no items are left, and Leer is still not found in English.
        AssertConsumed("trozo_carta_3_inventario", 0);
        Assert.Null(GameObject.Find("Leer"));

        // In Spanish, entering again makes Leer toggle the language panel and switch its label
        // between the Atras and leer terms; after changing to English, Leer no longer opens the
        // panel.
        I2.Loc.LocalizationManager.CurrentLanguage = "Spanish";
        Enter("Subcarta");
        Click("Leer");
        Assert.NotNull(GameObject.Find("Idiomas"));
        Assert.Equal(Term("Atras"), Text("TextoLeer"));
        Click("Leer");
        Assert.Null(GameObject.Find("Idiomas"));
        Assert.Equal(Term("leer"), Text("TextoLeer"));
        I2.Loc.LocalizationManager.CurrentLanguage = "English";
        Click("Leer");
        Assert.Null(GameObject.Find("Idiomas"));
    }
}
