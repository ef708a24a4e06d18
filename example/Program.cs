/*
 * Plays the game's opening once without the engine. It points Host at a saves folder beside the
 * project, registers how each scene is built from World's shared objects and the room scripts,
 * loads the menu, and then clicks buttons by name. Each click runs a fixed number of frames, and
 * Run prints what changed by comparing against the last values kept in the static fields. The exit
 * code reports whether play reached the hall with no recorded script errors.
 */
using System;
using System.IO;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: does the engine's part for one play of the opening, with the game's scripts and the
/// stand-ins. A second run finds the saved game and continues it.
/// </summary>
public static class Program
{
    /// <summary>
    /// Last printed scene, hint and inventory text. Run prints only when a value differs from
    /// these, and starting them empty makes the first scene and the first non-empty hint print.
    /// </summary>
    static string lastHint = "", lastInventory = "", lastScene = "";

    public static void Main()
    {
        // Reset also clears registered scenes, so RegisterScenes must come after it. The saves
        // folder sits three levels above the build output, so a second run reads what this one
        // wrote.
        Host.Reset(Path.GetFullPath(Path.Combine(AppContext.BaseDirectory, "..", "..", "..", "saves")));
        Console.WriteLine("Saves: " + Host.DataPath);
        RegisterScenes();
        Host.LoadScene("Menu");
        Run(1);
        string label = Text("TextoStart");
        Console.WriteLine("Menu button: " + label);
        Click("Start");
        if (Scene() == "Intro1")
        {
            Click("Continuar");
            Click("IrBuzon");
            Click("Llave");
            Click("Siguiente");
            Click("Resplandor");
            Click("PuertaEntrada");
            Click("PuertaEntrada");
        }
        Console.WriteLine(Scene() == "Recibidor" ? "Arrived in the hall." : "Stopped in " + Scene());
        foreach (var e in Host.Errors) Console.WriteLine("Error: " + e.Message);
        // The exit code is 0 only when play ends in Recibidor and Host.Errors is empty, and 1
        // otherwise.
        Environment.ExitCode = Scene() == "Recibidor" && Host.Errors.Count == 0 ? 0 : 1;
    }

    static void RegisterScenes()
    {
        // Each builder runs inside Host.LoadScene while it is building, so the objects made here
        // belong to that scene and are woken after the lambda returns. World.Shared comes first in
        // every one.
        Host.RegisterScene("Menu", () =>
        {
            World.Shared();
            var menu = World.Script<ControlMenu>("ControlMenu");
            menu.textBotonStart = new GameObject("TextoStart").AddComponent<TextMeshPro>();
            menu.panelOptions = new GameObject("PanelOpciones");
            World.Button("Start", menu.gameObject, "ButtonStart");
        });
        Host.RegisterScene("Intro1", () =>
        {
            World.Shared();
            var intro = World.Script<Intro3>("Intro");
            intro.scene = "EntradaCasa";
            World.Button("Continuar", intro.gameObject, "ChangeScene");
        });
        Host.RegisterScene("EntradaCasa", () =>
        {
            World.Shared();
            var puertas = World.Script<MiniPuertasExterior>("Puertas");
            puertas.puertaMansion = World.Sprite("MiniPuertaMansion");
            puertas.puertaCobertizo = World.Sprite("MiniPuertaCobertizo");
            puertas.puertaExclavos = World.Sprite("MiniPuertaExclavos");
            var buzon = World.Script<ChangeScenes>("IrBuzon");
            buzon.scene = "SubEntrada";
            // The mailbox object is both the button and its target, so a click sends ChangeScene
            // to its own ChangeScenes script.
            World.Button(buzon.gameObject, buzon.gameObject, "ChangeScene");
        });
        Host.RegisterScene("SubEntrada", () =>
        {
            World.Shared();
            var mini = World.Script<minibuzon>("Buzon");
            mini.buzon = World.Sprite("BuzonSprite");
            var coger = World.Script<CogerLlave>("CogerLlave");
            coger.llave = World.Sprite("Llave", coger.gameObject, "CogerLlaveBuzon");
            var puerta = World.Script<AbirPuertaEntrada>("ControlPuerta");
            puerta.audios = World.Clips("abrir", "cerrada");
            puerta.puerta = World.Sprite("PuertaEntrada", puerta.gameObject, "AbriPuerta");
            puerta.puertaOscura = World.Sprite("PuertaOscura");
            mini.puertaentrada = puerta.puerta;
        });
        Host.RegisterScene("Recibidor", () =>
        {
            World.Shared();
            var hall = World.Script<ControlRecibidor>("ControlRecibidor");
            hall.audios = World.Clips("puerta", "luz", "cerrada", "tapa");
            hall.puertaAseo = World.Sprite("PuertaAseo", hall.gameObject, "AbrirAseo");
            hall.puertaComedor = World.Sprite("PuertaComedor", hall.gameObject, "AbrirComedor");
            hall.puertaBiblioteca = World.Sprite("PuertaBiblioteca", hall.gameObject, "AbrirBiblioteca");
            hall.pantallaLuz = World.Sprite("PantallaLuz");
            hall.tapa = World.Sprite("Tapa", hall.gameObject, "AbrirTapa");
        });
    }

    static string Scene() => SceneManager.GetActiveScene().name;

    static string Text(string name) => GameObject.Find(name).GetComponent<TextMeshPro>().text;

    /// <summary>A touch on the named button, then frames until the game settles.</summary>
    static void Click(string name)
    {
        Console.WriteLine("> " + name);
        GameObject.Find(name).GetComponent<tk2dUIItem>().SimulateClick();
        // At the 0.02 s fixed step, 300 frames advance game time by 6 s per click, which is longer
        // than the 3 s TimeToClose that World gives the hint scroll.
        Run(300);
    }

    /// <summary>Runs frames, printing each scene entered, each hint shown and each change of the inventory.</summary>
    static void Run(int frames)
    {
        for (int i = 0; i < frames; i++)
        {
            Host.Frame();
            if (Scene() != lastScene) Console.WriteLine("Scene: " + (lastScene = Scene()));
            var hint = GameObject.Find("hint")?.GetComponent<TextMeshPro>().text ?? "";
            // lastHint is updated on every change, but only non-empty text is printed, so a hint
            // that closes and later shows again is printed again.
            if (hint != lastHint && (lastHint = hint) != "") Console.WriteLine("Hint: " + hint);
            var iv = GameObject.Find("InventarioMaster")?.GetComponent<InventoryController>();
            if (iv == null) continue;
            // Slot 0 is the empty-inventory sprite that World puts first, so it is skipped and
            // positions shift by one to match CurrentSelected. With items [inventario_vacio,
            // Llave] and CurrentSelected 1, the line reads "*Llave".
            var inventory = string.Join(", ", iv.items.Skip(1).Select((s, n) => (n + 1 == iv.CurrentSelected ? "*" : "") + s.name))
                + (iv.activateHighLight ? " (highlighted)" : "");
            if (inventory != lastInventory) Console.WriteLine("Inventory: [" + (lastInventory = inventory) + "]");
        }
    }
}
