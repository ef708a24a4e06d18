/*
 * Checks the game's core flow through the shared Play helpers: each fact builds or enters scenes,
 * drives clicks and frames, then reads GameController, inventory and scene state. Several facts
 * save, call Restart and enter again, so they check what comes back from saved data rather than
 * what stays in memory. SubEntrada is one scene setup shared by the inventory, transition and
 * back-button facts.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using Xunit;

public class CoreTests : Play
{
    /// <summary>
    /// Builds SubEntrada with a key pickup, a sprite-rendered magnifier item whose caption is
    /// "lupa", and a scene changer aimed at EntradaCasa; the facts below click these objects by
    /// name.
    /// </summary>
    static void SubEntrada() => Room("SubEntrada", () =>
    {
        var coger = World.Script<CogerLlave>("CogerLlave");
        coger.llave = World.Sprite("Llave", coger.gameObject, "CogerLlaveBuzon");
        var lupa = World.Script<PushItemController>("Lupa");
        lupa.gameObject.AddComponent<SpriteRenderer>();
        lupa.UnitySprite = true;
        lupa.textToShow = "lupa";
        World.Button(lupa.gameObject, lupa.gameObject, "PushItem");
        World.Script<ChangeScenes>("IrEntrada").scene = "EntradaCasa";
        World.Button(GameObject.Find("IrEntrada"), GameObject.Find("IrEntrada"), "ChangeScene");
    });

    [Fact]
    public void GameControllerKeepsEveryFlagAcrossRuns()
    {
        Enter("Recibidor");
        // Collects every public bool field except resetFromFinal; historia and PistaReciente are
        // set separately as two extra keys after the list, at indexes flags.Count and flags.Count
        // + 1.
        var flags = typeof(GameController).GetFields(BindingFlags.Public | BindingFlags.Instance)
            .Where(f => f.FieldType == typeof(bool) && f.Name != "resetFromFinal").ToList();
        var gc = Gc;
        gc.pistasEncontradas = 2;
        gc.nombrePistas.AddRange(new[] { "Pista_foto_vater", "Pista-arqueros" });
        // Flag i is on in the runs where bit b of i + 1 is set, so any two crossed keys differ in some run.
        for (int b = 0; 1 << b <= flags.Count + 2; b++)
        {
            bool On(int i) => ((i + 1) >> b & 1) == 1;
            for (int i = 0; i < flags.Count; i++) flags[i].SetValue(gc, On(i));
            (gc.historia, gc.PistaReciente) = (On(flags.Count), On(flags.Count + 1));
            gc.SaveGameStatus();

            Restart();
            Enter("Recibidor");
            // Gc is read again so the checks look at the controller present after the restart.
            gc = Gc;
            for (int i = 0; i < flags.Count; i++) Assert.True(On(i) == (bool)flags[i].GetValue(gc), flags[i].Name);
            Assert.True(gc.historia == On(flags.Count) && gc.PistaReciente == On(flags.Count + 1));
        }
        // The count and clue names were set once before the rounds and must survive every save and
        // restart.
        Assert.Equal(2, gc.pistasEncontradas);
        Assert.Equal(new[] { "Pista_foto_vater", "Pista-arqueros" }, gc.nombrePistas);
        Assert.Equal(10, gc.controlScenes);
    }

    [Fact]
    public void OnLevelWasLoadedRecordsTheResumeSceneButForMenusAndEndings()
    {
        int expected = 0;
        for (int i = 0; i < Host.BuildList.Length; i++)
        {
            Host.LoadScene(Host.BuildList[i]);
            Host.Frame();
            // Loading indexes 0, 7, 8, 54 and 55 leaves the recorded value unchanged, so after
            // loading 7 and then 8 it still reads 6.
            if (!new[] { 0, 7, 8, 54, 55 }.Contains(i)) expected = i;
            Assert.Equal(expected, Gc.controlScenes);
        }
        // After Restart the Menu must still see the value recorded by the last scene that counted.
        Restart();
        Host.LoadScene("Menu");
        Assert.Equal(expected, Gc.controlScenes);
    }

    [Fact]
    public void InventoryAddsCyclesCaptionsAndReloadsItems()
    {
        SubEntrada();
        Enter("SubEntrada");
        Click("Llave");
        Click("Lupa");
        Assert.Equal(new[] { "Llave_entrada_mansion_inventario", "Lupa_inventario" }, Items);
        // CurrentSelected counts from 1, so the second picked item is 2; Siguiente wraps from 2
        // back to 1.
        Assert.Equal(2, Iv.CurrentSelected);
        Assert.False(GameObject.Find("Lupa").GetComponent<SpriteRenderer>().enabled);
        Assert.Equal("lupa", Hint);

        Click("Siguiente");
        Assert.Equal(1, Iv.CurrentSelected);
        Click("Siguiente");
        Assert.Equal(2, Iv.CurrentSelected);
        Assert.Equal("Lupa_inventario", Iv.CurrentItem.sprite.name);
        // The first Resplandor click shows the English caption and the background; the second
        // clears the caption.
        Click("Resplandor");
        Assert.Equal("Magnifying glass", Text("TextosiTem"));
        Assert.True(GameObject.FindGameObjectWithTag("fondo").GetComponent<SpriteRenderer>().enabled);
        Click("Resplandor");
        Assert.Equal("", Text("TextosiTem"));

        Restart();
        Enter("SubEntrada");
        Assert.Equal(new[] { "Llave_entrada_mansion_inventario", "Lupa_inventario" }, Items);
        Assert.Equal(2, Iv.itemsEncontrados);
        Assert.Equal(2, Iv.CurrentSelected);
    }

    [Fact]
    public void MenuStartsANewGameOrResumesTheSavedScene()
    {
        MenuScene();
        Enter("Menu");
        Assert.Equal("Start", Text("TextoStart"));
        Click("Start");
        Assert.Equal("Intro1", Scene);

        Gc.historia = true;
        Gc.SaveGameStatus();
        // Overwrites controlScenes with 22, which the Continue path must follow to PasilloDerecha.
        ES2.Save(22, "controlScenes");
        Restart();
        Enter("Menu");
        Assert.Equal("Continue", Text("TextoStart"));
        Click("Start");
        Assert.Equal("PasilloDerecha", Scene);

        // Codes 1, 9 to 53 and 56 to 58 must each send Start to the scene at that build index.
        foreach (int code in new[] { 1 }.Concat(Enumerable.Range(9, 45)).Concat(new[] { 56, 57, 58 }))
        {
            ES2.Save(code, "controlScenes");
            Host.LoadScene("Menu");
            Host.Frame();
            Click("Start");
            Assert.Equal(Host.BuildList[code], Scene);
        }
    }

    [Fact]
    public void TransitionFadesToBlackThenLoadsItsTarget()
    {
        SubEntrada();
        Enter("SubEntrada");
        var fader = GameObject.Find("Fader").GetComponent<SpriteRenderer>();
        Assert.False(fader.enabled);
        Assert.Equal(Color.clear, fader.color);

        Click("IrEntrada");
        float alpha = 0;
        // Each frame before the scene changes must raise the fader alpha, and the last value seen
        // must be above 0.98.
        while (Scene == "SubEntrada")
        {
            Assert.True(fader.enabled && fader.color.a > alpha);
            alpha = fader.color.a;
            Host.Frame();
        }
        Assert.True(alpha > 0.98f);
        Assert.Equal("EntradaCasa", Scene);
    }

    [Fact]
    public void BackButtonIsHiddenOnTopScenesAndLeadsToTheParent()
    {
        SubEntrada();
        Enter("EntradaCasa");
        // On EntradaCasa the back button is not drawn and clicking it keeps the scene.
        Assert.False(GameObject.Find("BotonAtras").GetComponent<SpriteRenderer>().enabled);
        Click("BotonAtras");
        AssertStays("EntradaCasa");

        Enter("SubEntrada");
        Assert.True(GameObject.Find("BotonAtras").GetComponent<tk2dUIItem>().enabled);
        Assert.Equal("EntradaCasa", ClickThrough("BotonAtras"));
    }
}
