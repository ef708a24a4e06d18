using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : Play
{
    static void Save(System.Action<GameController> set)
    {
        set(Gc);
        Gc.SaveGameStatus();
    }

    static string Sprite(string name) => GameObject.Find(name).GetComponent<tk2dSprite>().CurrentSprite.name;

    static void Keys<T>(T script, string method, int count) where T : MonoBehaviour
    {
        for (int i = 0; i < count; i++) World.Sprite(i.ToString(), script.gameObject, method);
    }

    static void Press(params int[] keys)
    {
        foreach (var key in keys) Click(key.ToString());
    }

    [Fact]
    public void SeasonsDialsWrapAndOpenTheDrawerWithClueOne()
    {
        Room<ControlPuzleEstaciones>("SubPuzleComoda", "box1 box2 box3 box4 bola cajon aguja:aguja:CogerAguja " +
            ":S1:P1Controller :R1:P1Controller :S2:P2Controller :R2:P2Controller :S3:P3Controller :R3:P3Controller :S4:P4Controller :R4:P4Controller",
            c => { foreach (var box in new[] { c.box1, c.box2, c.box3, c.box4 }) box.SetSprite("primavera"); });
        void Dial() { foreach (var b in new[] { "R1", "S2", "S2", "S4" }) Click(b); Host.RunSeconds(0.2f); }
        Enter("SubPuzleComoda");
        Dial();
        Assert.Equal(new[] { "invierno", "verano", "primavera", "otoño" }, new[] { "box1", "box2", "box3", "box4" }.Select(Sprite));
        Assert.False(Gc.puzleEstacionesResuelto);
        Click("aguja");
        Assert.Empty(Items);
        Click("S1");
        Assert.Equal("primavera", Sprite("box1"));

        Save(g => g.pista1 = true);
        Enter("SubPuzleComoda");
        Dial();
        Assert.True(ES2.Load<bool>("puzleestaciones") && Shown("cajon") && Shown("bola"));
        Click("S1");
        Assert.Equal("invierno", Sprite("box1"));
        Click("aguja");
        Click("aguja");
        Assert.Equal(new[] { "Aguja_gramofono" }, Items);
        Assert.False(Shown("aguja"));
    }

    static void CodePanel() => Room<ControlPanelBiblioteca>("Subpuzlecodigos", "luzverde luzroja", c => Keys(c, "ControlPanel", 10));

    [Fact]
    public void LibraryCodeOpensTheDoorOnlyWithClueThree()
    {
        CodePanel();
        Enter("Subpuzlecodigos");
        foreach (var clue in new[] { false, true })
        {
            Save(g => g.pista3 = clue);
            Press(7, 0, 5, 3);
            Assert.True(Shown("luzroja"));
            Press(1);
            Host.RunSeconds(1);
            Assert.Equal(Color.clear, Tint("luzroja"));
            Assert.Equal(0, GameObject.Find("ControlPanelBiblioteca").GetComponent<ControlPanelBiblioteca>().needBox);
            Press(7, 0, 5, 4);
        }
        Assert.True(Shown("luzverde") && ES2.Load<bool>("puertaBiblioteca"));
        Assert.Equal("Recibidor", Arrive());
    }

    [Fact]
    public void LibraryWeightPanelTakesTwoEightThreeWithClueEight()
    {
        Room<ControlPanelNumero>("Subnumerobiblio", "luzroja luzverde box1 box2 box3", c => Keys(c, "ControlPanel", 10));
        Enter("Subnumerobiblio");
        Press(2, 8, 3);
        Assert.True(Shown("luzroja") && Shown("box3") && Sprite("box3") == "3");
        Host.RunSeconds(1);
        Assert.False(Shown("luzroja") || Shown("box1"));
        Save(g => g.pista8 = true);
        Press(2, 8, 3);
        Host.RunSeconds(1.1f);
        Assert.True(Shown("luzverde") && ES2.Load<bool>("bibliopesa"));
        Host.RunSeconds(1);
        Assert.Equal("Biblioteca", Arrive());

        Restart();
        Enter("Subnumerobiblio");
        Assert.Equal(new[] { "2", "8", "3" }, new[] { "box1", "box2", "box3" }.Select(Sprite));
        Assert.True(Shown("luzverde"));
    }

    [Fact]
    public void PianoPlaysEveryKeyAndOpensWithClueTwo()
    {
        Room<ControlPuzlePiano>("Subpiano", "luzroja luzverde", c => Keys(c, "ControlPuzle", 12));
        Enter("Subpiano");
        Press(7, 2, 10, 11);
        Assert.True(Shown("luzroja"));
        Assert.All(new[] { "7", "2", "10", "11" }, k => Assert.Equal(1, GameObject.Find(k).GetComponent<AudioSource>().playCount));
        Press(3);
        Assert.Equal(1, GameObject.Find("3").GetComponent<AudioSource>().playCount);
        Host.RunSeconds(1);
        Save(g => g.pista2 = true);
        Press(7, 2, 10, 11);
        Host.RunSeconds(0.4f);
        Assert.True(Shown("luzverde") && ES2.Load<bool>("puzlepiano"));
        Host.RunSeconds(1);
        Assert.Equal("Buhardilla", Arrive());
    }
}
