using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// A play through the stand-in engine: a fresh data folder, scenes built with World, frames run
/// until the Fader has faded in, clicks through tk2dUIItem. A test fails on any script exception.
/// </summary>
public abstract class Play : IDisposable
{
    readonly string data = Path.Combine(Path.GetTempPath(), "escape-tests", Guid.NewGuid().ToString("N"));

    /// <summary>Every scene of the build list holds at least the shared objects; a test registers its rooms over them.</summary>
    protected Play()
    {
        Host.Reset(data);
        foreach (var scene in Host.BuildList) Room(scene, () => { });
    }

    public void Dispose()
    {
        var errors = Host.Errors.ToList();
        Host.Reset(data);
        Directory.Delete(data, true);
        Assert.Empty(errors);
    }

    protected static GameController Gc => GameObject.Find("GameController").GetComponent<GameController>();
    protected static InventoryController Iv => GameObject.Find("InventarioMaster").GetComponent<InventoryController>();
    protected static string Hint => GameObject.Find("hint").GetComponent<TextMeshPro>().text;
    protected static string Scene => SceneManager.GetActiveScene().name;
    protected static string Text(string name) => GameObject.Find(name).GetComponent<TextMeshPro>().text;

    /// <summary>Registers a scene that holds the shared objects and the room's own.</summary>
    protected static void Room(string name, Action build) => Host.RegisterScene(name, () => { World.Shared(); build(); });

    /// <summary>
    /// Registers a room whose script T sits on its own object. Each spec "field:Object:Method" makes
    /// a tk2d sprite named Object (the field's name when left out) for the script's field, clicked
    /// into Method when one is given; an empty field makes a button only. The audios get six clips.
    /// </summary>
    protected static void Room<T>(string scene, string sprites, Action<T> more = null) where T : MonoBehaviour => Room(scene, () =>
    {
        var script = World.Script<T>(typeof(T).Name);
        foreach (var p in sprites.Split(' ', StringSplitOptions.RemoveEmptyEntries).Select(s => s.Split(':')))
        {
            var sprite = World.Sprite(p.Length > 1 && p[1] != "" ? p[1] : p[0], p.Length > 2 ? script.gameObject : null, p.Length > 2 ? p[2] : null);
            if (p[0] != "") typeof(T).GetField(p[0]).SetValue(script, sprite);
        }
        typeof(T).GetField("audios")?.SetValue(script, World.Clips("a0", "a1", "a2", "a3", "a4", "a5"));
        more?.Invoke(script);
    });

    /// <summary>The menu with its buttons, and the options panel with its language, reset and contact buttons.</summary>
    protected static void MenuScene() => Room("Menu", () =>
    {
        var menu = World.Script<ControlMenu>("ControlMenu");
        menu.textBotonStart = new GameObject("TextoStart").AddComponent<TextMeshPro>();
        menu.panelOptions = new GameObject("PanelOpciones");
        menu.panelOptions.transform.position = new Vector3(0, 1920, 0);
        World.Button("Start", menu.gameObject, "ButtonStart");
        foreach (var b in new[] { "Options", "CerrarOpciones", "OtherGames", "Facebook", "Twitter" }) World.Button(b, menu.gameObject, b);
        var opciones = World.Script<Opciones>("Opciones");
        opciones.resetText = new GameObject("TextoReset").AddComponent<TextMeshPro>();
        opciones.luzRoja = World.Sprite("LuzRoja");
        opciones.cm = menu;
        foreach (var b in new[] { "Spain", "England", "Alemania", "Italia", "Francia", "ResetGame", "Contacto" }) World.Button(b, opciones.gameObject, b);
    });

    /// <summary>The clue pickups a room hands its clues to, with a notice that fades out by a rising curve.</summary>
    protected static PistaEncontrada Clue()
    {
        var pista = World.Script<PistaEncontrada>("Pistas");
        pista.acAlpha = new AnimationCurve(new Keyframe(0, 0), new Keyframe(1, 1));
        return pista;
    }

    /// <summary>The name of the tk2d sprite definition the object shows.</summary>
    protected static string Sprite(string name) => GameObject.Find(name).GetComponent<tk2dSprite>().CurrentSprite.name;

    protected static Color Tint(string sprite) => GameObject.Find(sprite).GetComponent<tk2dSprite>().color;
    protected static bool Shown(string sprite) => Tint(sprite) == Color.white;
    protected static bool ColliderOn(string name) => GameObject.Find(name).GetComponent<Collider2D>().enabled;
    protected static string Played(string name) => GameObject.Find(name).GetComponent<AudioSource>().lastPlayed?.name;
    protected static string Term(string term) => I2.Loc.LocalizationManager.GetTermTranslation(term);

    /// <summary>Loads the scene and runs frames until the Fader has faded in.</summary>
    protected static void Enter(string scene)
    {
        Host.LoadScene(scene);
        FadeIn();
    }

    protected static void FadeIn()
    {
        var fader = GameObject.FindGameObjectWithTag("Fader")?.GetComponent<Transition>();
        for (int i = 0; fader == null && i < 1; i++) Host.Frame();
        if (fader == null) return;
        for (int i = 0; i < 500 && (i == 0 || fader.sceneStarting); i++) Host.Frame();
    }

    /// <summary>A new run of the game on the same saves: everything in memory is gone, the scenes stay.</summary>
    protected void Restart() => Host.Reset(data, keepScenes: true);

    protected static void Click(string name)
    {
        var item = GameObject.Find(name);
        Assert.True(item != null, name + " is not in the scene");
        item.GetComponent<tk2dUIItem>().SimulateClick();
        Host.Frame();
    }

    /// <summary>The hint a click shows, with the hint box cleared first.</summary>
    protected static string HintOf(string name)
    {
        GameObject.Find("hint").GetComponent<TextMeshPro>().text = "";
        Click(name);
        return Hint;
    }

    /// <summary>Clicks, then runs the fade out until the next scene has loaded and faded in.</summary>
    protected static string ClickThrough(string name)
    {
        string from = Scene;
        Click(name);
        return Arrive(from);
    }

    /// <summary>Runs frames until the scene has changed from the given one, then until it has faded in.</summary>
    protected static string Arrive(string from = null)
    {
        from ??= Scene;
        for (int i = 0; i < 500 && Scene == from; i++) Host.Frame();
        FadeIn();
        return Scene;
    }

    /// <summary>Asserts the scene after frames past a whole fade, so a click that wrongly asked for one has left it by then.</summary>
    protected static void AssertStays(string scene)
    {
        Host.RunSeconds(4);
        Assert.Equal(scene, Scene);
    }

    /// <summary>Puts items in the inventory as a room's pickup does, by the picked object's name.</summary>
    protected static void Give(params string[] objects)
    {
        foreach (var name in objects)
        {
            var go = new GameObject(name);
            Iv.AddItems(go);
            UnityEngine.Object.Destroy(go);
        }
        Host.Frame();
    }

    /// <summary>Selects the item with the Siguiente button and turns its highlight on.</summary>
    protected static void Highlight(string sprite)
    {
        for (int i = 0; i < 30 && Iv.items[Iv.CurrentSelected].name != sprite; i++) Click("Siguiente");
        Assert.Equal(sprite, Iv.items[Iv.CurrentSelected].name);
        if (!Iv.activateHighLight) Click("Resplandor");
    }

    /// <summary>The highlighted item was spent: gone from the inventory, the selection on the last item, both saved.</summary>
    protected static void AssertConsumed(string sprite, int left)
    {
        Assert.DoesNotContain(sprite, Items);
        Assert.Equal(left, Iv.itemsEncontrados);
        Assert.Equal(left, Iv.CurrentSelected);
        Assert.False(Iv.activateHighLight || Iv.Resplandor.enabled);
        Assert.Equal(left, ES2.Load<int>("current"));
        Assert.DoesNotContain(sprite, ES2.LoadList<Sprite>("inventario").Select(s => s.name));
    }

    /// <summary>Tries another item on the target, then the right one, which is consumed.</summary>
    protected static void WrongThenRight(string target, string wrong, string right, int left)
    {
        Highlight(wrong);
        Click(target);
        AssertWrongItem();
        Highlight(right);
        Click(target);
        AssertConsumed(right, left);
    }

    /// <summary>Sets flags and saves them, as a play that got that far would have.</summary>
    protected static void Save(Action<GameController> set)
    {
        set(Gc);
        Gc.SaveGameStatus();
    }

    protected static string[] Items => Iv.items.Skip(1).Select(s => s.name).ToArray();

    /// <summary>The guide's three fallback lines for an item that does not fit.</summary>
    protected static string[] WrongItemHints => new[] { "rnd1", "rnd2", "rnd3" }.Select(Term).ToArray();

    protected static void AssertWrongItem()
    {
        Assert.Contains(Hint, WrongItemHints);
        Assert.False(Iv.activateHighLight);
        Assert.False(Iv.Resplandor.enabled);
    }
}
