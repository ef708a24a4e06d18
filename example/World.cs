using System.Collections.Generic;
using TMPro;
using UnityEngine;

/// <summary>
/// The objects every scene of the game holds, made as the scene files would make them, and the
/// small pieces a room is built from: sprites, tk2d buttons aimed at a script's handler, clips.
/// The start and the tests both build their scenes with it.
/// </summary>
public static class World
{
    /// <summary>GameController, InventarioMaster, MainCamera, Fader, Pergamino, the guide, the back button, the clue book button and notice, and the inventory caption.</summary>
    public static void Shared()
    {
        new GameObject("GameController").AddComponent<GameController>();

        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.AddComponent<Camera>();

        var fader = new GameObject("Fader") { tag = "Fader" };
        fader.AddComponent<SpriteRenderer>().color = Color.black;
        fader.AddComponent<Transition>();

        var pergamino = new GameObject("Pergamino") { tag = "Pergamino" };
        pergamino.AddComponent<SpriteRenderer>().enabled = false;
        var hints = pergamino.AddComponent<TextController>();
        hints.hints = Child(pergamino, "hint").AddComponent<TextMeshPro>();
        hints.TimeToClose = 3f;

        var personaje = new GameObject("Personaje");
        personaje.transform.localPosition = new Vector3(0, 2500, -4);
        Child(personaje, "pista").AddComponent<TextMeshPro>();

        new GameObject("TextosiTem").AddComponent<TextMeshPro>();
        Button("BotonLibro", null, "VerPistas").AddComponent<BotonLibro>();
        new GameObject("TextPista").AddComponent<TextMeshPro>();
        new GameObject("fondotexto") { tag = "fondo" }.AddComponent<SpriteRenderer>().enabled = false;

        var back = new GameObject("BotonAtras");
        back.AddComponent<SpriteRenderer>();
        back.AddComponent<AudioSource>();
        back.AddComponent<BackButtonControl>();
        Button(back, back, "BackButton");

        var master = new GameObject("InventarioMaster");
        master.AddComponent<tk2dCameraAnchor>();
        master.AddComponent<AudioSource>();
        var marco = master.AddComponent<SpriteRenderer>();
        var current = Child(master, "CurrentItem").AddComponent<SpriteRenderer>();
        var resplandor = Button(Child(master, "Resplandor"), master, "ActivateObject").AddComponent<SpriteRenderer>();
        resplandor.enabled = false;
        var inventory = master.AddComponent<InventoryController>();
        inventory.items = new List<Sprite> { new Sprite { name = "inventario_vacio" } };
        inventory.CurrentItem = current;
        inventory.Resplandor = resplandor;
        var noInventory = master.AddComponent<NoInventory>();
        noInventory.inventario = marco;
        noInventory.inventarioItem = current;
        noInventory.resplandor = resplandor;
        noInventory.nextItem = Button(Child(master, "Siguiente"), master, "SelectObject");
        noInventory.Menu = Button(Child(master, "BotonMenu"), master, "GoToMenu");
    }

    public static GameObject Child(GameObject parent, string name)
    {
        var child = new GameObject(name);
        child.transform.SetParent(parent.transform);
        return child;
    }

    /// <summary>A tk2d button on the object: its collider and the item that sends method to target (or itself) on a click.</summary>
    public static GameObject Button(GameObject go, GameObject target, string method)
    {
        go.AddComponent<BoxCollider2D>();
        var item = go.AddComponent<tk2dUIItem>();
        item.sendMessageTarget = target ?? go;
        item.SendMessageOnClickMethodName = method;
        return go;
    }

    public static GameObject Button(string name, GameObject target, string method) => Button(new GameObject(name), target, method);

    /// <summary>A tk2d sprite with its audio source and collider, clickable when a target is given.</summary>
    public static tk2dSprite Sprite(string name, GameObject target = null, string method = null)
    {
        var go = new GameObject(name);
        go.AddComponent<AudioSource>();
        if (target != null) Button(go, target, method);
        else go.AddComponent<BoxCollider2D>();
        return go.AddComponent<tk2dSprite>();
    }

    /// <summary>A room script on its own object, with the audio source most of them play.</summary>
    public static T Script<T>(string name) where T : MonoBehaviour
    {
        var go = new GameObject(name);
        go.AddComponent<AudioSource>();
        return go.AddComponent<T>();
    }

    public static AudioClip Clip(string name) => new AudioClip { name = name };

    public static AudioClip[] Clips(params string[] names) => System.Array.ConvertAll(names, Clip);
}
