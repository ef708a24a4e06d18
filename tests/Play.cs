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

    protected Play() => Host.Reset(data);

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

    /// <summary>Loads the scene and runs frames until the Fader has faded in.</summary>
    protected static void Enter(string scene)
    {
        Host.LoadScene(scene);
        FadeIn();
    }

    protected static void FadeIn()
    {
        var fader = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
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

    /// <summary>Clicks, then runs the fade out until the next scene has loaded and faded in.</summary>
    protected static string ClickThrough(string name)
    {
        string from = Scene;
        Click(name);
        for (int i = 0; i < 500 && Scene == from; i++) Host.Frame();
        FadeIn();
        return Scene;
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

    protected static string[] Items => Iv.items.Skip(1).Select(s => s.name).ToArray();

    protected static void AssertWrongItem()
    {
        Assert.Contains(Hint, new[] { "rnd1", "rn2", "rnd3" }.Select(t => I2.Loc.LocalizationManager.GetTermTranslation(t)));
        Assert.False(Iv.activateHighLight);
        Assert.False(Iv.Resplandor.enabled);
    }
}
