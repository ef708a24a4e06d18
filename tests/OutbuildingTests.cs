/*
 * Plays the outbuilding and servants' house rooms, one test per room. Each test registers the
 * room's script and sprites with Room, enters the scene, and drives it with clicks, given items
 * and saved flags. It then checks hints, shown sprites, the inventory and ES2 saves. Several tests
 * save a flag with Save and re-enter, or call Restart, to check what the room rebuilds from the
 * saves alone.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class OutbuildingTests : Play
{
    [Fact]
    public void ShedEntranceGivesTheLeverAndTakesTheShears()
    {
        // Each spec is field:Object:Method, so the field palancaSprite gets a sprite named
        // palanca-inventario whose click calls CogerPalanca.
        Room<AbrirPuertaCobertizo>("SubCobertizo", "puerta:Puerta:AbriPuerta palancaSprite:palanca-inventario:CogerPalanca");
        Enter("SubCobertizo");
        Assert.Equal(Term("puertacerrada1"), HintOf("Puerta"));
        // Room gives the script six clips a0 to a5, so entering plays the second one.
        Assert.Equal("a1", Played("AbrirPuertaCobertizo"));
        // It takes two clicks to pick the lever up; after that its room sprite is cleared.
        Click("palanca-inventario");
        Click("palanca-inventario");
        // Items skips the inventory's first entry, so this is the whole list of picked items.
        Assert.Equal(new[] { "palanca-inventario" }, Items);
        Assert.Equal(Color.clear, Tint("palanca-inventario"));
        Highlight("palanca-inventario");
        Click("Puerta");
        AssertWrongItem();
        // Give names the object Cizalla, and the inventory holds it as Cizalla_inventario.
        Give("Cizalla");
        Highlight("Cizalla_inventario");
        Click("Puerta");
        // Spending the shears leaves one item, the lever, so the selection and the saved index are
        // both 1.
        AssertConsumed("Cizalla_inventario", 1);
        Assert.True(Shown("Puerta") && ES2.Load<bool>("puertaCobertizo"));
        // Opening must not leave the scene by itself; only the next click on the open door leads
        // through.
        AssertStays("SubCobertizo");
        Assert.Equal("Cobertizo", ClickThrough("Puerta"));
    }

    [Fact]
    public void ShedTakesLogsThenTheCrowbarForTheVentAndItsMedallion()
    {
        // peso has no object name or method, so it is a plain sprite for its field.
        Room<ControlCobertizo>("Cobertizo", "troncos:Estufa:PonerTroncos respiradero:Respiradero:UsarPataCabra medallon:medallon:CogerMedallon peso");
        Enter("Cobertizo");
        Assert.Equal(Term("troncos"), HintOf("Estufa"));
        Assert.Equal(Term("muyalto"), HintOf("Respiradero"));
        Assert.False(ColliderOn("medallon") || Shown("peso"));
        Give("Woods", "pata");
        // The crowbar is refused by the stove, then the logs are spent, leaving only the crowbar.
        WrongThenRight("Estufa", "Pata_cabra_inventario", "woods_inventory", 1);
        Assert.True(Shown("Estufa"));
        Assert.Equal(Term("necesitopata"), HintOf("Respiradero"));
        Highlight("Pata_cabra_inventario");
        Click("Respiradero");
        // The crowbar was the last item, so nothing is left and the selection index is 0.
        AssertConsumed("Pata_cabra_inventario", 0);
        Assert.True(Shown("Respiradero") && !ColliderOn("Respiradero") && Shown("medallon"));
        Click("medallon");
        Click("medallon");
        Assert.Equal(new[] { "Medallion_rojo_inventario" }, Items);
        // With pesausada saved, a fresh entry shows the weight and no longer shows the medallion.
        Save(g => g.pesausada = true);
        Enter("Cobertizo");
        Assert.True(Shown("peso") && !Shown("medallon"));
    }

    [Fact]
    public void ScaleTakesTheWeightAndItsNeedleGivesClueEight()
    {
        // The room hands clue eight to the pickups that Clue builds for its pista field.
        Room<ControlPesa>("SubBalanza", "pesa balanza:Balanza:UsarPesa aguja", c => c.pista = Clue());
        Enter("SubBalanza");
        Assert.Equal(Term("necesitapesa"), HintOf("Balanza"));
        Give("Woods", "pesa");
        WrongThenRight("Balanza", "woods_inventory", "Pesa_inventario", 1);
        Assert.True(Shown("pesa") && Gc.pesausada);
        // One second after the weight goes on, the clue is not given yet. By 2.1 seconds it is,
        // and the scale has settled at y 302 and the needle at z 106.
        Host.RunSeconds(1);
        Assert.False(Gc.pista8);
        Host.RunSeconds(1.1f);
        Assert.Equal(302, GameObject.Find("Balanza").transform.position.y, 2);
        Assert.Equal(106, GameObject.Find("aguja").transform.localEulerAngles.z, 2);
        Assert.True(Gc.pista8 && ES2.Load<bool>("pista8"));
        Assert.Equal(new[] { "Pista-peso-balanza" }, Gc.nombrePistas);

        // Only the saves survive a restart, so the scale at exactly (0, 302, 0) right after the
        // fade comes from saved state.
        Restart();
        Enter("SubBalanza");
        Assert.Equal(new Vector3(0, 302, 0), GameObject.Find("Balanza").transform.position);
        Assert.Equal(106, GameObject.Find("aguja").transform.localEulerAngles.z, 2);
        Assert.True(Shown("pesa"));
    }

    [Fact]
    public void ServantsHouseDoorOpensThenLeadsIn()
    {
        // This door needs no item: the first click opens and saves it, and the next goes through.
        Room<AbrirCasaExclavos>("SubEntradaExclavos", "puerta:Puerta:AbriPuerta");
        Enter("SubEntradaExclavos");
        Click("Puerta");
        Assert.True(Shown("Puerta") && ES2.Load<bool>("puertaExclavos"));
        AssertStays("SubEntradaExclavos");
        Assert.Equal("RecibidorExclavos", ClickThrough("Puerta"));
    }

    [Fact]
    public void ServantsHallGreetsThenOpensItsThreeDoors()
    {
        Room<ControlRecibidorExclavos>("RecibidorExclavos", "puertaAseo:Aseo:AbrirAseoExclavos " +
            "puertaDormitorio1:Izq:AbrirDormitorioIzq puertaDormitorio2:Dcha:AbrirDormitorioDcha");
        Enter("RecibidorExclavos");
        Assert.Equal(Term("Guide2"), Text("pista"));
        Assert.Equal(Term("cerradaconllave"), HintOf("Izq"));
        Assert.Equal(Term("puertaganzua"), HintOf("Dcha"));
        Give("Llavedorm1", "ganzua");
        Highlight("Llave_habitacion_exclavos_inventario");
        // The right door refuses the key. The left door then spends it, leaving the lockpick as
        // the one item.
        Click("Dcha");
        AssertWrongItem();
        Highlight("Llave_habitacion_exclavos_inventario");
        Click("Izq");
        AssertConsumed("Llave_habitacion_exclavos_inventario", 1);
        Highlight("Ganzua_inventario");
        Click("Dcha");
        AssertConsumed("Ganzua_inventario", 0);
        Click("Aseo");
        Assert.True(Shown("Aseo") && Shown("Izq") && Shown("Dcha"));
        AssertStays("RecibidorExclavos");
        // Each pass saves Guide2 and re-enters, because the last pass's ClickThrough left the
        // hall. With Guide2 saved, the guide line is empty.
        foreach (var (door, scene) in new[] { ("Aseo", "AseoExclavos"), ("Izq", "DormIzqExclavos"), ("Dcha", "DormDchaExclavos") })
        {
            Save(g => g.Guide2 = true);
            Enter("RecibidorExclavos");
            Assert.Equal("", Text("pista"));
            Assert.Equal(scene, ClickThrough(door));
        }
    }

    [Fact]
    public void ServantsBathroomDrawerTakesTheCrankAndGivesTheKitchenKey()
    {
        // The field llave gets the unclickable sprite llavecocina.
        Room<ControlCajon>("AseoExclavos", "llave:llavecocina cajon:Cajon:CogerLlaveAseo");
        Enter("AseoExclavos");
        Assert.Equal(Term("faltamanivela"), HintOf("Cajon"));
        Give("Woods", "manivela");
        WrongThenRight("Cajon", "woods_inventory", "manivela_aseo_esclavos_inventario", 1);
        Assert.True(Shown("Cajon") && Shown("llavecocina"));
        // With the drawer open, two clicks on it add the kitchen key after the woods and hide its
        // sprite.
        Click("Cajon");
        Click("Cajon");
        Assert.Equal(new[] { "woods_inventory", "Llave_cocina_inventario" }, Items);
        Assert.False(Shown("llavecocina"));
    }

    [Fact]
    public void RightServantsRoomGivesTheCrowbarAfterTheSlidingPuzzle()
    {
        Room<ControlHabitacion>("DormDchaExclavos", "tapa puzle:Puzle:ChangeScene pata:pata:CogerPataCabra caja");
        Enter("DormDchaExclavos");
        // While unsolved, the crowbar can't be taken and none of the four sprites show, yet Puzle
        // still leads to the sliding puzzle.
        Click("pata");
        Assert.Empty(Items);
        Assert.DoesNotContain(new[] { "tapa", "Puzle", "pata", "caja" }, Shown);
        Assert.Equal("SubPuzleExclavos", ClickThrough("Puzle"));
        Save(g => g.puzleExclavos = g.llaveHerramientasUsadas = true);
        Enter("DormDchaExclavos");
        Assert.All(new[] { "tapa", "Puzle", "pata", "caja" }, s => Assert.True(Shown(s), s));
        // Two clicks take the crowbar. A later click on Puzle must not change the scene.
        foreach (var click in new[] { "pata", "pata", "Puzle" }) Click(click);
        Host.RunSeconds(1);
        Assert.Equal(new[] { "Pata_cabra_inventario" }, Items);
        AssertStays("DormDchaExclavos");
    }

    [Fact]
    public void LeftServantsRoomMarksTheLetterReadThenShowsGuideSix()
    {
        // The empty field makes IrCarta only a button into IrACarta.
        Room<ControlIzqEsclavo>("DormIzqExclavos", ":IrCarta:IrACarta");
        Enter("DormIzqExclavos");
        Assert.Equal("", Text("pista"));
        Assert.Equal("SubCartaEsclavo", ClickThrough("IrCarta"));
        Assert.True(ES2.Load<bool>("cartaleida"));
        Enter("DormIzqExclavos");
        // Once cartaleida is saved, the room shows the Guide6 text until Guide5 is saved.
        Assert.Equal(Term("Guide6"), Text("pista"));
        Save(g => g.Guide5 = true);
        Enter("DormIzqExclavos");
        Assert.Equal("", Text("pista"));
    }

    [Fact]
    public void ToolboxTakesItsKeyThenGivesTheKnife()
    {
        Room<ControlCajaHerramientas>("Subcajaherramientas", "candado:Candado:CogerNavaja navaja puerta");
        Enter("Subcajaherramientas");
        Assert.Equal("candado cerrado", Sprite("Candado"));
        Assert.Equal(Term("cajaherramientascerrada"), HintOf("Candado"));
        Give("Woods", "llaveherramientas");
        WrongThenRight("Candado", "woods_inventory", "llave_caja_herramientas_inventario", 1);
        Assert.Equal("candado abierto", Sprite("Candado"));
        Assert.True(Shown("puerta") && Shown("navaja"));
        Click("Candado");
        Click("Candado");
        Assert.Equal(new[] { "woods_inventory", "Navaja_inventario" }, Items);
    }

    /// <summary>
    /// Builds one clock hand: a collider, a button into ControlPuzle on the clock, and a sprite.
    /// The out parameters put the sprite and collider straight into the script's fields.
    /// </summary>
    static void Hand(ControlReloj reloj, string name, out tk2dSprite sprite, out CircleCollider2D collider)
    {
        var go = new GameObject(name);
        collider = go.AddComponent<CircleCollider2D>();
        World.Button(go, reloj.gameObject, "ControlPuzle");
        sprite = go.AddComponent<tk2dSprite>();
    }

    [Fact]
    public void ClockOpensAtElevenFourEightWithClueSix()
    {
        Room<ControlReloj>("Subreloj", "cajon manivela:manivela:CogerManivela", c =>
        {
            Hand(c, "Horas", out c.horas, out c.h1);
            Hand(c, "Minutos", out c.minutos, out c.m1);
            Hand(c, "Segundos", out c.segundos, out c.s1);
        });
        // Set adds the given clicks to each hand, in hours, minutes, seconds order, counting from
        // where the hands already stand.
        void Set(int h, int m, int s)
        {
            foreach (var (hand, n) in new[] { ("Horas", h), ("Minutos", m), ("Segundos", s) })
                for (int i = 0; i < n; i++) Click(hand);
        }
        Enter("Subreloj");
        // Thirteen hour clicks wrap past twelve, so the hour reads 1 and the hand's z angle is
        // 330.
        Set(13, 4, 8);
        Assert.Equal(330, GameObject.Find("Horas").transform.localEulerAngles.z, 2);
        Assert.Equal(1, GameObject.Find("ControlReloj").GetComponent<ControlReloj>().h);
        // Ten more hour clicks take the hour from 1 to 11 with 4 and 8 unchanged. That matches the
        // opening time, yet without pista6 nothing opens and the crank stays out of reach.
        Set(10, 0, 0);
        Assert.False(Gc.PuzleReloj);
        Click("manivela");
        Assert.Empty(Items);

        Save(g => g.pista6 = true);
        // Re-entering rebuilds the hands, so Set(11, 4, 8) counts from their start again.
        Enter("Subreloj");
        Set(11, 4, 8);
        Assert.True(ES2.Load<bool>("puzlereloj") && Shown("cajon") && Shown("manivela"));
        // Once solved, every hand's collider is off, so the hands can't be turned again.
        Assert.False(ColliderOn("Horas") || ColliderOn("Minutos") || ColliderOn("Segundos"));
        Click("manivela");
        Click("manivela");
        Assert.Equal(new[] { "manivela_aseo_esclavos_inventario" }, Items);
    }
}
