using System.Linq;
using TMPro;
using UnityEngine;
using Xunit;

public class MansionTests : Play
{
    static void SubEntrada() => Room<CogerLlave>("SubEntrada", "llave:Llave:CogerLlaveBuzon", c =>
    {
        var buzon = World.Script<minibuzon>("minibuzon");
        buzon.buzon = World.Sprite("Buzon");
        var puerta = World.Script<AbirPuertaEntrada>("AbirPuertaEntrada");
        puerta.audios = World.Clips("abrir", "cerrada");
        puerta.puerta = buzon.puertaentrada = World.Sprite("Puerta", puerta.gameObject, "AbriPuerta");
        puerta.puertaOscura = World.Sprite("PuertaOscura");
    });

    static void Recibidor() => Room<ControlRecibidor>("Recibidor",
        "puertaAseo:PuertaAseo:AbrirAseo puertaComedor:PuertaComedor:AbrirComedor puertaBiblioteca:PuertaBiblioteca:AbrirBiblioteca " +
        "pantallaLuz tapa:Tapa:AbrirTapa :IrDerecha:IrDerecha :IrIzquierda:IrIzquierda :IrPuzleComoda:IrPuzleComoda :IrPuzleCodigos:IrPuzleCodigos");

    [Fact]
    public void ExteriorShowsEachDoorByItsOwnFlag()
    {
        Room<MiniPuertasExterior>("EntradaCasa", "puertaMansion puertaCobertizo puertaExclavos");
        Enter("EntradaCasa");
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
        Highlight("woods_inventory");
        Click("Puerta");
        AssertWrongItem();
        Highlight("Llave_entrada_mansion_inventario");
        Click("Puerta");
        AssertConsumed("Llave_entrada_mansion_inventario", 1);
        Assert.True(Shown("Puerta"));
        Assert.Equal("abrir", Played("Puerta"));
        Assert.Equal("SubEntrada", Scene);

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
        foreach (var way in new[] { "PuertaAseo", "PuertaComedor", "PuertaBiblioteca", "IrDerecha", "IrIzquierda", "IrPuzleComoda", "IrPuzleCodigos" })
            Assert.Equal(Term("noluz"), HintOf(way));
        Assert.Equal(Color.clear, Tint("Tapa"));
        Click("Tapa");
        Assert.True(Gc.tapaAbierta && Shown("Tapa"));
        Assert.Equal("a3", Played("pantallaLuz"));
        Assert.Equal(Term("palanca"), HintOf("Tapa"));

        Give("palanca-inventario");
        Highlight("palanca-inventario");
        Click("Tapa");
        AssertConsumed("palanca-inventario", 0);
        Assert.True(Gc.palancaUsada && ES2.Load<bool>("palancaUsada"));
        Assert.Equal(Term("Guide1"), Text("pista"));
        Assert.Equal(80, GameObject.Find("Personaje").transform.localPosition.y);
        Assert.Equal("Cuadro-electrico-encendido", GameObject.Find("Tapa").GetComponent<tk2dSprite>().CurrentSprite.name);
        Assert.True(Shown("pantallaLuz"));

        Assert.Equal(Term("cerradapanel"), HintOf("PuertaBiblioteca"));
        Click("PuertaAseo");
        Assert.True(Gc.puertaAseo && Shown("PuertaAseo") && Scene == "Recibidor");
        Assert.Equal("Aseo", ClickThrough("PuertaAseo"));
        var ways = new[] { ("PuertaComedor", "Comedor"), ("IrDerecha", "PasilloDerecha"), ("IrIzquierda", "PasilloIzquierda"),
            ("IrPuzleComoda", "SubPuzleComoda"), ("IrPuzleCodigos", "Subpuzlecodigos"), ("PuertaBiblioteca", "Biblioteca") };
        Gc.puertaBiblioteca = true;
        Gc.SaveGameStatus();
        foreach (var (way, scene) in ways)
        {
            Enter("Recibidor");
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
        Assert.True(Shown("Tapa") && ES2.Load<bool>("tapawc"));
        Assert.Equal("Aseo", Scene);
        Assert.Equal("SubPantallaTapaVater", ClickThrough("Tapa"));
    }

    [Fact]
    public void DiningRoomTakesTheKitchenKeyAndNeedleThenGivesTheMagnifier()
    {
        Room<ControlComedor>("Comedor", "puertaCocina:PuertaCocina:AbrirCocina lupa:Lupa:CogerLupa aguja:Aguja:UsarAguja cajon");
        Enter("Comedor");
        Assert.Equal(Term("accesococina"), HintOf("PuertaCocina"));
        Assert.Equal(Term("aguja"), HintOf("Aguja"));
        Click("Lupa");
        Assert.Empty(Items);

        Give("llavecocina", "aguja");
        Highlight("Llave_cocina_inventario");
        Click("PuertaCocina");
        AssertConsumed("Llave_cocina_inventario", 1);
        Assert.True(Shown("PuertaCocina") && Gc.puertaCocina);
        Highlight("Aguja_gramofono");
        Click("Aguja");
        AssertConsumed("Aguja_gramofono", 0);
        Assert.True(Shown("cajon") && ColliderOn("Lupa") && !ColliderOn("Aguja"));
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
        Click("Martillo");
        Click("Woods");
        Click("Woods");
        Assert.Equal(new[] { "woods_inventory" }, Items);
        Click("Nevera");
        Click("Nevera");
        Assert.True(Shown("Nevera") && !ColliderOn("Nevera") && Shown("Martillo"));
        Assert.Equal(1, GameObject.Find("Nevera").GetComponent<AudioSource>().playCount);
        Click("Martillo");
        Click("Martillo");
        Assert.Equal(new[] { "woods_inventory", "martillo_inventario" }, Items);
        Assert.True(ES2.Load<bool>("martillo") && ES2.Load<bool>("puertanevera"));
    }
}
