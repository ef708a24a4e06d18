/*
 * Runs the upper-floor rooms as xUnit tests, one test per room. Each test builds its scene through
 * Room, enters it and clicks objects, then checks hints, the inventory and scene changes. Most
 * tests enter a room once without a saved flag, then set the flag with Save and enter again to
 * check the changed room.
 */
using UnityEngine;
using Xunit;

public class UpperFloorTests : Play
{
    [Fact]
    public void RightCorridorOpensBedroomTwoAndTakesThePianoKeyForBedroomThree()
    {
        // The spec string lists the room's objects separated by spaces, some of them with
        // colon-separated parts.
        Room<ControlPasilloDerecha>("PasilloDerecha", "puertaDormitorio3:Dorm3:AbrirDormitorio3 puertaDormitorio2:Dorm2:AbrirDormitorio2");
        Enter("PasilloDerecha");
        Assert.Equal(Term("cerradaconllave"), HintOf("Dorm3"));
        Assert.Equal("a1", Played("ControlPasilloDerecha"));
        Give("Woods", "llavepiano");
        // Woods and the piano key were both given, so the trailing 1 matches the one item left
        // after the key opens the door.
        WrongThenRight("Dorm3", "woods_inventory", "Llave_piano_inventario", 1);
        Assert.True(Shown("Dorm3"));
        AssertStays("PasilloDerecha");
        Click("Dorm2");
        Assert.True(Shown("Dorm2") && ES2.Load<bool>("puertaDormitorio2"));
        AssertStays("PasilloDerecha");
        // ClickThrough leaves the corridor, so the corridor is entered again before the bedroom
        // three door is checked.
        Assert.Equal("Dormitorio2", ClickThrough("Dorm2"));
        Enter("PasilloDerecha");
        Assert.Equal("Dormitorio3", ClickThrough("Dorm3"));
    }

    [Fact]
    public void LeftCorridorTakesTheKnobAndPliersAndLeadsToItsRooms()
    {
        Room<ControlPasilloIzquierda>("PasilloIzquierda", "puertaAseo:Aseo:AbrirAseo puertaBuhardilla:Buhardilla:AbrirBuhardilla " +
            "puertaDormitorio1:Dorm1:AbrirDormitorio1 compuerta:Compuerta:AbrirCompuerta papel:papel2");
        Enter("PasilloIzquierda");
        Assert.Equal(Term("faltapomo"), HintOf("Aseo"));
        Assert.Equal(Term("necesitoalicates"), HintOf("Compuerta"));
        Give("pomo", "alicates");
        Highlight("Pomo_puerta_inventario");
        Click("Compuerta");
        AssertWrongItem();
        // The knob is highlighted again after the wrong attempt so that the bathroom click uses
        // it.
        Highlight("Pomo_puerta_inventario");
        Click("Aseo");
        AssertConsumed("Pomo_puerta_inventario", 1);
        Highlight("Alicates_inventario");
        Click("Compuerta");
        AssertConsumed("Alicates_inventario", 0);
        Assert.True(Shown("Compuerta") && Shown("papel2"));
        // The hatch is clicked twice before the letter piece appears in the inventory, the same
        // two-click pickup the later rooms check.
        Click("Compuerta");
        Click("Compuerta");
        Assert.Equal(new[] { "trozo_carta_2_inventario" }, Items);
        Assert.False(Shown("papel2"));
        Click("Buhardilla");
        Assert.True(Shown("Buhardilla"));
        AssertStays("PasilloIzquierda");
        Assert.Equal("Buhardilla", ClickThrough("Buhardilla"));
        Enter("PasilloIzquierda");
        Assert.Equal("AseoSup", ClickThrough("Aseo"));
        Enter("PasilloIzquierda");
        Assert.Equal("Subpuertadorm1", ClickThrough("Dorm1"));
        // With the bedroom-one door flag saved, Dorm1 leads to Dormitorio1 instead of
        // Subpuertadorm1.
        Save(g => g.puertaDormitorio1 = true);
        Enter("PasilloIzquierda");
        Assert.True(Shown("Dorm1"));
        Assert.Equal("Dormitorio1", ClickThrough("Dorm1"));
    }

    [Fact]
    public void UpperBathroomWallGivesTheGreenMedallionAndTheMirrorTheServantsKey()
    {
        Room<ControlAseoSup>("AseoSup", "espejo:Espejo:AbrirEspejo escombro enlucido:Enlucido:RomperPared " +
            "medallon:medallonverde:CogerMedallonVerde llave:Llavedorm1:CogerLlave");
        Enter("AseoSup");
        Assert.False(ColliderOn("medallonverde"));
        Click("Llavedorm1");
        Assert.Equal(Term("martillo"), HintOf("Enlucido"));
        Give("Woods", "Martillo");
        WrongThenRight("Enlucido", "woods_inventory", "martillo_inventario", 1);
        Assert.True(Shown("escombro") && Shown("medallonverde") && !ColliderOn("Enlucido"));
        Click("medallonverde");
        Click("medallonverde");
        Click("Espejo");
        Assert.True(Shown("Espejo") && !ColliderOn("Espejo") && Shown("Llavedorm1"));
        Click("Llavedorm1");
        Click("Llavedorm1");
        Assert.Equal(new[] { "woods_inventory", "Medallon_verde_inventario", "Llave_habitacion_exclavos_inventario" }, Items);
        Assert.False(Shown("Llavedorm1") || Shown("medallonverde"));
    }

    [Fact]
    public void AtticShowsThePianoKeyOnlyAfterThePianoPuzzle()
    {
        Room<ControlPiano>("Buhardilla", "cajon llave:llavepiano:Cogerllave");
        Enter("Buhardilla");
        // Before the piano puzzle flag is set, the drawer and key stay hidden and clicking the key
        // picks up nothing.
        Click("llavepiano");
        Assert.Empty(Items);
        Assert.False(Shown("cajon") || Shown("llavepiano"));
        Save(g => g.puzlepiano = true);
        Enter("Buhardilla");
        Assert.True(Shown("cajon") && Shown("llavepiano"));
        Click("llavepiano");
        Click("llavepiano");
        Assert.Equal(new[] { "Llave_piano_inventario" }, Items);
        Assert.False(Shown("llavepiano"));
    }

    [Fact]
    public void BedroomOneGivesTheLockpickAndAfterTheSafeTheYellowMedallion()
    {
        // The safe button is created in the test and assigned to the controller, so the test can
        // see whether it survives a later entry.
        Room<ControlDorm1>("Dormitorio1", "cajon:Cajon:CogerGanzua ganzua cajafuerteabierta medallonamarillo:medallonamarillo:CogerMedallon",
            c => c.cambiarescena = World.Button("IrCajaFuerte", null, "ChangeScene"));
        Enter("Dormitorio1");
        Assert.Equal(Term("Guide5"), Text("pista"));
        Click("medallonamarillo");
        Click("Cajon");
        // The first drawer click only opens it and shows the lockpick, and two more clicks are
        // needed to take the lockpick.
        Assert.True(Shown("Cajon") && Shown("ganzua") && Items.Length == 0);
        Click("Cajon");
        Click("Cajon");
        Assert.Equal(new[] { "Ganzua_inventario" }, Items);
        Assert.NotNull(GameObject.Find("IrCajaFuerte"));

        Save(g => g.cajafuerte = g.Guide3 = true);
        // The hint is cleared before entering again so that the empty-text check can show entry
        // leaves it alone once Guide3 is set. Without clearing, the old Guide5 text would remain.
        GameObject.Find("pista").GetComponent<TMPro.TextMeshPro>().text = "";
        Enter("Dormitorio1");
        Assert.Equal("", Text("pista"));
        // Once the safe is open, entering removes the button that leads to the safe.
        Assert.Null(GameObject.Find("IrCajaFuerte"));
        Assert.True(Shown("cajafuerteabierta") && Shown("medallonamarillo"));
        Click("medallonamarillo");
        Click("medallonamarillo");
        Assert.Equal(new[] { "Ganzua_inventario", "Medallon_amarillo_inventario" }, Items);
    }

    [Fact]
    public void BedroomTwoOpensItsWardrobeAfterTheSwitchPuzzle()
    {
        Room<ControlDormitorio2>("Dormitorio2", "armario cizalla:Cizalla:CogerCizalla puzle:Puzle:IraPuzle");
        Enter("Dormitorio2");
        Click("Cizalla");
        Assert.Empty(Items);
        Assert.Equal("mini puzle sin resolver", Sprite("Puzle"));
        Assert.Equal("SubPuzleDor2", ClickThrough("Puzle"));
        Save(g => g.puzleDormitorio2 = true);
        Enter("Dormitorio2");
        Assert.Equal("mini puzle resuelto", Sprite("Puzle"));
        Assert.True(Shown("armario") && Shown("Cizalla"));
        foreach (var click in new[] { "Cizalla", "Cizalla", "Puzle" }) Click(click);
        // The one-second wait lets any delayed scene change happen before the test checks that
        // clicking the solved puzzle keeps the player in the room.
        Host.RunSeconds(1);
        AssertStays("Dormitorio2");
        Assert.Equal(new[] { "Cizalla_inventario" }, Items);
    }

    [Fact]
    public void BedroomThreeGivesTheKnobAfterItsPuzzleAndOpensTheWardrobe()
    {
        Room<ControlDorm3>("Dormitorio3", "cajon:Cajon:IrAPuzle pomo:pomo:CogerPomo puertaArmario:Armario:AbrirArmario cajapuzleArmario");
        Enter("Dormitorio3");
        Click("pomo");
        Assert.Empty(Items);
        Assert.Equal("SubPuzleDorm3", ClickThrough("Cajon"));
        Save(g => g.puzleDorm3 = true);
        Enter("Dormitorio3");
        foreach (var click in new[] { "pomo", "pomo", "Cajon", "Armario" }) Click(click);
        Assert.Equal(new[] { "Pomo_puerta_inventario" }, Items);
        Assert.True(Shown("Cajon") && !Shown("pomo") && Shown("Armario") && Shown("cajapuzleArmario"));
        AssertStays("Dormitorio3");
        Assert.Equal("SubPuzleArmario", ClickThrough("Armario"));
    }
}
