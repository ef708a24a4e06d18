/*
 * Drives each puzzle room through the Play helpers. A test builds the pieces or numbered keys on
 * the room script, enters the scene and makes wrong or partial moves, checking positions, sprite
 * names and flags along the way. It then solves the puzzle and follows the scene change with
 * Arrive. Most puzzles solve only once their clue flag is saved, so a test often reaches the right
 * setting without the clue, checks that nothing opened, then saves the clue and makes the last
 * move. Restart checks confirm that a solved panel comes back from the saves.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class PuzzleTests : Play
{
    /// <summary>
    /// Makes count sprites named 0, 1, 2 and so on, each clicked into method on the script's
    /// object, so that Press can click them by number.
    /// </summary>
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
        // Each S and R pair routes into one dial's controller; the callback starts all four boxes
        // at primavera.
        Room<ControlPuzleEstaciones>("SubPuzleComoda", "box1 box2 box3 box4 bola cajon aguja:aguja:CogerAguja " +
            ":S1:P1Controller :R1:P1Controller :S2:P2Controller :R2:P2Controller :S3:P3Controller :R3:P3Controller :S4:P4Controller :R4:P4Controller",
            c => { foreach (var box in new[] { c.box1, c.box2, c.box3, c.box4 }) box.SetSprite("primavera"); });
        void Dial() { foreach (var b in new[] { "R1", "S2", "S2", "S4" }) Click(b); Host.RunSeconds(0.2f); }
        Enter("SubPuzleComoda");
        Dial();
        // R1 once takes box1 back to invierno, S2 twice reaches verano and S4 once otoño. This
        // solving setting does nothing without pista1, and the needle can't be taken.
        Assert.Equal(new[] { "invierno", "verano", "primavera", "otoño" }, new[] { "box1", "box2", "box3", "box4" }.Select(Sprite));
        Assert.False(Gc.puzleEstacionesResuelto);
        Click("aguja");
        Assert.Empty(Items);
        // S1 once brings box1 forward from invierno to primavera, so a dial wraps both ways and
        // still turns while unsolved.
        Click("S1");
        Assert.Equal("primavera", Sprite("box1"));

        Save(g => g.pista1 = true);
        // Re-entering rebuilds the boxes at primavera, so Dial repeats the same setting, this time
        // with pista1 saved.
        Enter("SubPuzleComoda");
        Dial();
        Assert.True(ES2.Load<bool>("puzleestaciones") && Shown("cajon") && Shown("bola"));
        // After solving, S1 no longer changes box1.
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
        // The same attempts run first without clue three and then with it. Each pass waits 1.1
        // seconds, then saves pista3 with that pass's value.
        foreach (var clue in new[] { false, true })
        {
            Host.RunSeconds(1.1f);
            Save(g => g.pista3 = clue);
            // 7053 lights red. One second after a further key, the red light is clear and needBox
            // is back at 0.
            Press(7, 0, 5, 3);
            Assert.True(Shown("luzroja"));
            Press(1);
            Host.RunSeconds(1);
            Assert.Equal(Color.clear, Tint("luzroja"));
            Assert.Equal(0, GameObject.Find("ControlPanelBiblioteca").GetComponent<ControlPanelBiblioteca>().needBox);
            // 7054 is the code. Only the pass with pista3 saved ends green with the door flag
            // saved, and the panel then changes scene without a click.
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
        // 283 without pista8 lights red with box3 showing 3. A second later the light is off and
        // box1 is hidden.
        Press(2, 8, 3);
        Assert.True(Shown("luzroja") && Shown("box3") && Sprite("box3") == "3");
        Host.RunSeconds(1);
        Assert.False(Shown("luzroja") || Shown("box1"));
        Save(g => g.pista8 = true);
        // With pista8 saved, the same digits light green after 1.1 seconds, and a second after
        // that the scene becomes Biblioteca.
        Press(2, 8, 3);
        Host.RunSeconds(1.1f);
        Assert.True(Shown("luzverde") && ES2.Load<bool>("bibliopesa"));
        Host.RunSeconds(1);
        Assert.Equal("Biblioteca", Arrive());

        Restart();
        Enter("Subnumerobiblio");
        // After a restart, the saves alone bring back the digits 2, 8, 3 and the green light.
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
        // Without clue two, the melody 7, 2, 10, 11 lights red, but every key still plays its own
        // sound exactly once; key 3 plays after the red light too.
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

    /// <summary>
    /// Makes a clickable sprite at x, y, routed into method on the puzzle, with an optional tag and
    /// a T component for the puzzle to read.
    /// </summary>
    static GameObject Piece<T>(MonoBehaviour puzzle, string name, float x, float y, string tag = null, string method = "ControlPuzle") where T : MonoBehaviour
    {
        var go = World.Sprite(name, puzzle.gameObject, method).gameObject;
        go.transform.position = new Vector3(x, y, 0);
        if (tag != null) go.tag = tag;
        go.AddComponent<T>();
        return go;
    }

    static Vector3 At(string name) => GameObject.Find(name).transform.position;

    [Fact]
    public void SlidingPuzzleMovesOnlyNeighboursAndSolvesIntoTheRightRoom()
    {
        // home lists where gp1 to gp8 belong. The one cell of the three-by-three grid it leaves
        // out, (309, -262.5), is the space's.
        var home = new[] { (309f, 49f), (3f, 355f), (3f, -262.5f), (-304f, 49f), (309f, 355f), (-304f, 355f), (-304f, -262.5f), (3f, 49f) };
        Room<ControlPuzle>("SubPuzleExclavos", "", c =>
        {
            var pieces = new GameObject[8];
            for (int i = 0; i < 8; i++)
            {
                pieces[i] = World.Button("gp" + (i + 1), c.gameObject, "ControlPieza");
                pieces[i].transform.position = new Vector3(home[i].Item1, home[i].Item2, 0);
            }
            (c.gp1, c.gp2, c.gp3, c.gp4, c.gp5, c.gp6, c.gp7, c.gp8) = (pieces[0], pieces[1], pieces[2], pieces[3], pieces[4], pieces[5], pieces[6], pieces[7]);
            // Two pieces start out of place: gp8 on gp3's home and gp3 in the space's corner, with
            // the space on gp8's home.
            c.gp8.transform.position = new Vector3(3, -262.5f, 0);
            c.gp3.transform.position = new Vector3(309, -262.5f, 0);
            c.space = new GameObject("space");
            c.space.transform.position = new Vector3(3, 49, 0);
        });
        Enter("SubPuzleExclavos");
        // gp6 lies diagonal to the space, 307 across and 306 up, so it doesn't move.
        Click("gp6");
        Host.RunSeconds(0.4f);
        Assert.Equal(new Vector3(-304, 355, 0), At("gp6"));
        // gp8 lies straight below the space, so they trade places, but gp3 is still off its home.
        Click("gp8");
        Host.RunSeconds(0.4f);
        Assert.Equal(new Vector3(3, 49, 0), At("gp8"));
        Assert.Equal(new Vector3(3, -262.5f, 0), At("space"));
        Assert.False(Gc.puzleExclavos);
        // gp3 is beside the space and slides onto (3, -262.5), which puts every piece home and
        // solves the puzzle.
        Click("gp3");
        Host.RunSeconds(0.4f);
        Assert.True(ES2.Load<bool>("puzleExclavos"));
        Assert.Equal("DormDchaExclavos", Arrive());
    }

    [Fact]
    public void SwitchPuzzleSolvesWithThreeFiveSixOnAndClueFive()
    {
        Room<ControlPuzleDor2>("SubPuzleDor2", "on luzdeco1 luzdeco2 l1 l2 l3 l4 l5 l6 s1 s2 s3 s4 s5 s6 :b1:ControlPuzle :b2:ControlPuzle " +
            ":b3:ControlPuzle :b4:ControlPuzle :b5:ControlPuzle :b6:ControlPuzle");
        Enter("SubPuzleDor2");
        // Switching 3, 5, 6 and 1 lights them verde, while l2, never touched, has no sprite
        // definition. A switch that is on stands at y 211, unflipped.
        foreach (var b in new[] { "b3", "b5", "b6", "b1" }) Click(b);
        Host.Frame();
        Assert.True(Sprite("l3") == "verde" && Sprite("l1") == "verde" && Sprite("l2") == null);
        Assert.Equal(211, At("s3").y);
        Assert.False(GameObject.Find("s3").GetComponent<tk2dSprite>().FlipY);
        // A second click on b1 turns it off: roja, flipped and at y 146. With 3, 5 and 6 on and no
        // pista5, nothing opens.
        Click("b1");
        Host.Frame();
        Assert.True(Sprite("l1") == "roja" && GameObject.Find("s1").GetComponent<tk2dSprite>().FlipY && At("s1").y == 146);
        Assert.False(Gc.puzleDormitorio2 || Shown("on"));

        Save(g => g.pista5 = true);
        // Two clicks on b2 leave the same three switches on, and the check on the second click,
        // made with pista5 saved, solves it.
        Click("b2");
        Click("b2");
        Assert.True(ES2.Load<bool>("puzledor2") && Shown("on") && Shown("luzdeco1"));
        Assert.Equal("Dormitorio2", Arrive());
    }

    [Fact]
    public void TelevisionSlidersStepThroughFivePlacesAndOpenWithClueFour()
    {
        // The p sprites have no field, so the callback fetches their transforms into p1 to p4
        // after Room has built them.
        Room<ControlPuzleTV>("SubPuzleDorm3", ":p1 :p2 :p3 :p4 :b1:ControlPuzle :b2:ControlPuzle :b3:ControlPuzle :b4:ControlPuzle", c =>
            (c.p1, c.p2, c.p3, c.p4) = (GameObject.Find("p1").transform, GameObject.Find("p2").transform, GameObject.Find("p3").transform, GameObject.Find("p4").transform));
        void Set() { foreach (var (b, n) in new[] { ("b1", 1), ("b2", 3), ("b4", 2) }) for (int i = 0; i < n; i++) Click(b); Host.Frame(); }
        Enter("SubPuzleDorm3");
        Set();
        // One b1, three b2 and two b4 clicks leave p1 at -15, p2 at 230, p3 at 0 and p4 at 107.
        Assert.Equal(new[] { -15f, 230f, 0f, 107f }, new[] { "p1", "p2", "p3", "p4" }.Select(p => At(p).x));
        Assert.False(Gc.puzleDorm3);
        // Five more b1 clicks bring p1 back to -15, so each slider cycles through five places.
        foreach (var b in new[] { "b1", "b1", "b1", "b1", "b1" }) Click(b);
        Host.Frame();
        Assert.Equal(-15f, At("p1").x);
        Save(g => g.pista4 = true);
        // With pista4 saved, five b3 clicks take p3 all the way round to 0, and the last click
        // solves it.
        Click("b3");
        foreach (var b in new[] { "b3", "b3", "b3", "b3" }) Click(b);
        Assert.True(ES2.Load<bool>("puzledorm3"));
        Assert.Equal("Dormitorio3", Arrive());
    }

    [Fact]
    public void WardrobeLightsOpenWithClueSevenAndGiveTheLetterPieceAndToolboxKey()
    {
        Room<ControlPuzleArmario>("SubPuzleArmario", "puerta papel:Papel:CogerPapel llave:llaveherramientas:CogerLlave l1 l2 l3 l4 " +
            ":b1:ControlPuzle :b2:ControlPuzle :b3:ControlPuzle :b4:ControlPuzle");
        void Set() { foreach (var (b, n) in new[] { ("b2", 1), ("b3", 2), ("b4", 3) }) for (int i = 0; i < n; i++) Click(b); Host.RunSeconds(0.6f); }
        Enter("SubPuzleArmario");
        Set();
        // One, two and three steps give Luces rojas, amarillas and azules.
        Assert.Equal(new[] { "Luces rojas", "Luces amarillas", "Luces azules" }, new[] { "l2", "l3", "l4" }.Select(Sprite));
        Click("Papel");
        Assert.False(Gc.puzleArmario || Shown("puerta"));
        Click("b1");
        Assert.Equal("Luces rojas", Sprite("l1"));
        Save(g => g.pista7 = true);
        // Three more b1 steps, four in all, give l1 the Luces verdes that the restart check
        // expects, and with pista7 saved this solves it.
        foreach (var b in new[] { "b1", "b1", "b1" }) Click(b);
        Host.RunSeconds(0.6f);
        Assert.True(ES2.Load<bool>("puzleArmario") && Shown("puerta") && Shown("Papel") && Shown("llaveherramientas"));
        // Each pickup takes two clicks. The b4 click after solving leaves l4 at azules, as the
        // restart check shows.
        foreach (var item in new[] { "Papel", "Papel", "llaveherramientas", "llaveherramientas", "b4" }) Click(item);
        Assert.Equal(new[] { "trozo_carta_1_inventario", "llave_caja_herramientas_inventario" }, Items);

        Restart();
        Enter("SubPuzleArmario");
        Assert.Equal(new[] { "Luces verdes", "Luces rojas", "Luces amarillas", "Luces azules" }, new[] { "l1", "l2", "l3", "l4" }.Select(Sprite));
    }

    [Fact]
    public void SafeRingsTurnAndPiecesSwapIntoTheirRings()
    {
        // The space is a child of the blue ring, 135 to the right of its centre, so it turns with
        // that ring.
        Room<PuzleCajaFuerte>("Subcajafuerte", "", c =>
        {
            c.bluecircle = Piece<Piecedata>(c, "azul", 0, 0, "circulos");
            c.purplecircle = Piece<Piecedata>(c, "lila", 0, 0, "circulos");
            c.greencircle = Piece<Piecedata>(c, "verde", 0, 0, "circulos");
            var space = new GameObject("space").AddComponent<Piecedata>();
            space.transform.position = new Vector3(135, 0, 0);
            space.transform.SetParent(c.bluecircle.transform);
            c.space = space.transform;
            // a1 is the blue ring's piece at the centre, l1 and l2 are the purple ring's pieces
            // 350 either side, and green has none.
            var a1 = Piece<Piecedata>(c, "a1", 0, 0, "pieces").GetComponent<Piecedata>();
            a1.mypos = 3;
            var l1 = Piece<Piecedata>(c, "l1", 350, 0, "pieces").GetComponent<Piecedata>();
            var l2 = Piece<Piecedata>(c, "l2", -350, 0, "pieces").GetComponent<Piecedata>();
            l1.mypos = l2.mypos = 1;
            c.azules = new[] { a1 };
            c.lilas = new[] { l1, l2 };
            c.verdes = new Piecedata[0];
        });
        Enter("Subcajafuerte");
        // l2 lies on the purple ring, away from the space, so it stays at (-350, 0).
        Click("l2");
        Host.RunSeconds(0.4f);
        Assert.Equal(new Vector3(-350, 0, 0), At("l2"));
        // Turning the blue ring to z 315 carries the space with it: 135 turned by -45 degrees
        // gives 135 × 0.7071 = 95.459 on each axis, to the right and down.
        Click("azul");
        Host.RunSeconds(0.6f);
        Assert.Equal(315, GameObject.Find("azul").transform.eulerAngles.z, 2);
        Assert.Equal(95.459f, At("space").x, 2);
        Assert.Equal(-95.459f, At("space").y, 2);
        Assert.False(Gc.cajafuerte);
        // a1 swaps with the space, ending under the blue ring with the space at the origin, which
        // solves the safe.
        Click("a1");
        Host.RunSeconds(0.4f);
        Assert.Equal(Vector3.zero, At("space"));
        Assert.Equal("azul", GameObject.Find("a1").transform.parent.name);
        Assert.True(ES2.Load<bool>("cajafuerte"));
        Assert.Equal("Dormitorio1", Arrive());
    }

    [Fact]
    public void PairsPuzzleSwapsAndTurnsPiecesThenGivesTheMedallionAndTokens()
    {
        Room<PuzleParejas>("Subpuzlexclizq", "compuerta medallonazul:medallonazul:CogerMedallonAzul fichas:fichas:CogerFichas", c =>
        {
            c.parejas = Enumerable.Range(1, 8).Select(n =>
            {
                var piece = Piece<dataparejas>(c, "Pieza" + n, n * 100, 0, "parejas");
                World.Child(piece, "marco" + n).AddComponent<tk2dSprite>().color = Color.clear;
                // Pieces 1 and 2 hold each other's mypos, and every other piece holds its own.
                piece.GetComponent<dataparejas>().mypos = n == 1 ? 2 : n == 2 ? 1 : n;
                return piece.GetComponent<dataparejas>();
            }).ToArray();
            c.button = World.Button("Girar", c.gameObject, "Pulsador");
        });
        Enter("Subpuzlexclizq");
        Click("Pieza3");
        Assert.True(Shown("marco3"));
        Click("Girar");
        Host.Frame();
        Assert.Equal(180, GameObject.Find("Pieza3").transform.eulerAngles.z, 2);
        // Pieza1 and Pieza2 swap, so Pieza2 lands at Pieza1's x of 100. Pieza3 is still at 180, so
        // nothing is solved.
        Click("Pieza3");
        Click("Pieza1");
        Click("Pieza2");
        Assert.Equal(new Vector3(100, 0, 0), At("Pieza2"));
        Assert.False(Gc.puzleParejas);
        Click("Pieza3");
        Click("Girar");
        // A second turn sets Pieza3 upright, which solves the puzzle: the hatch and medallion show
        // and the Girar button is destroyed.
        Click("Pieza3");
        Host.Frame();
        Assert.True(ES2.Load<bool>("puzleParejas") && Shown("compuerta") && Shown("medallonazul"));
        Assert.Null(GameObject.Find("Girar"));
        foreach (var item in new[] { "medallonazul", "medallonazul", "fichas", "fichas" }) Click(item);
        Assert.Equal(new[] { "Medallon_azul_inventario", "fichas_inventario" }, Items);
    }

    [Fact]
    public void PortraitsSwapIntoTheirOrderAndLeadToThePainting()
    {
        // start[n - 1] is portrait fn's slot: fn stands at slot × 200 with that mypos.
        var start = new[] { 2, 4, 0, 5, 3, 1 };
        Room<PuzleCronologico>("SubCronologico", "", c => c.parejas = Enumerable.Range(1, 6).Select(n =>
        {
            var portrait = Piece<retratosPOS>(c, "f" + n, start[n - 1] * 200, 0);
            var marco = World.Child(portrait, "marco" + n);
            marco.SetActive(false);
            portrait.GetComponent<retratosPOS>().mypos = start[n - 1];
            return portrait.GetComponent<retratosPOS>();
        }).ToArray());
        Enter("SubCronologico");
        Click("f5");
        // GameObject.Find skips inactive objects, so finding marco5 shows that selecting f5 turned
        // its frame on.
        Assert.NotNull(GameObject.Find("marco5"));
        Click("f6");
        Assert.Null(GameObject.Find("marco5"));
        // Selecting f6 hides the frame and swaps the pair: f5 moves from 600 to f6's 200.
        Assert.Equal(new Vector3(200, 0, 0), At("f5"));
        Host.RunSeconds(1.1f);
        Assert.True(Gc.puzleCronologico && ES2.Load<bool>("puzlecronologico"));
        Assert.Equal("Pintura", Arrive());
    }

    /// <summary>
    /// Gives a point at that radius, step × 45 degrees clockwise from the +x axis; step 1 at radius
    /// 200 is about (141.4, -141.4).
    /// </summary>
    static Vector3 Around(float radius, int step) =>
        new Vector3(radius * System.MathF.Cos(-step * System.MathF.PI / 4), radius * System.MathF.Sin(-step * System.MathF.PI / 4), 0);

    [Fact]
    public void TurntableTokensNeedPlacingThenMoveUntilEachPictureIsInItsSlot()
    {
        var pictures = new[] { "ficha arbol", "ficha sol", "ficha sapo", "ficha insecto", "ficha reloj", "ficha triciclo", "ficha antifaz", "ficha pajaro" };
        var start = new[] { 2, 0, 1, 3, 4, 5, 6, 7 };
        // Token k shows pictures[start[k]], so slots 0 to 2 start as sapo, arbol, sol. Its path
        // leaves slot k, swings out to radius 300 and ends at slot k + 2, then calls CompletePath.
        Room<PonerPiezaPuzle>("Subpuertadorm1", "fichas:Fichas:PonerFichas", c =>
        {
            c.rotator = new GameObject("rotator").transform;
            for (int k = 0; k < 8; k++)
            {
                var token = Piece<Fichasdata>(c, "ficha" + k, 0, 0, "monedas");
                token.transform.position = Around(200, k);
                token.GetComponent<Fichasdata>().mypos = k;
                token.AddComponent<FixRotation>();
                token.GetComponent<tk2dSprite>().SetSprite(pictures[start[k]]);
                var path = new GameObject("p" + k).AddComponent<DG.Tweening.DOTweenPath>();
                path.transform.position = Around(200, k);
                path.wps = new System.Collections.Generic.List<Vector3> { Around(200, k), Around(300, k + 1), Around(200, k + 2) };
                path.duration = 0.5f;
                path.onComplete.AddListener(c.CompletePath);
            }
        });
        // Tokens keep their names and slots, and only their sprites change, so At reads the
        // picture in a slot.
        string At(int slot) => Sprite("ficha" + slot);
        Enter("Subpuertadorm1");
        Assert.Equal(Term("puzleinc"), HintOf("ficha0"));
        Assert.Equal(Color.clear, Tint("Fichas"));
        Give("fichas");
        Highlight("fichas_inventario");
        Click("Fichas");
        AssertConsumed("fichas_inventario", 0);
        Assert.True(Shown("Fichas") && ES2.Load<bool>("fichasusadas"));

        // A move sends the clicked slot's picture two slots on and shifts the two in between back
        // by one, as the ficha5 check shows. Three moves from slot 4 restore slots 4 to 6.
        for (int move = 0; move < 3; move++)
        {
            Click("ficha4");
            Host.RunSeconds(0.6f);
            Assert.False(Gc.puertaDormitorio1);
        }
        Click("ficha5");
        Host.RunSeconds(0.6f);
        Assert.Equal(new[] { pictures[6], pictures[7], pictures[5] }, new[] { 5, 6, 7 }.Select(At));
        // Once its path has run, each token is back on its own slot.
        Assert.True(Vector3.Distance(Around(200, 7), GameObject.Find("ficha7").transform.position) < 0.5f);
        Assert.True(Vector3.Distance(Around(200, 5), GameObject.Find("ficha5").transform.position) < 0.5f);
        // Two more moves from slot 5 restore slots 5 to 7. One move from slot 0 turns sapo, arbol,
        // sol into arbol, sol, sapo, so every picture ends in its slot.
        for (int move = 0; move < 2; move++)
        {
            Click("ficha5");
            Host.RunSeconds(0.6f);
        }
        Click("ficha0");
        Host.RunSeconds(0.6f);
        Assert.Equal(pictures, Enumerable.Range(0, 8).Select(At));
        Assert.True(ES2.Load<bool>("puertaDormitorio1"));
        Assert.Equal("PasilloIzquierda", Arrive());
    }

    [Fact]
    public void DragonPiecesTurnWithThePlateAndSolveWhenEachLiesInItsSlot()
    {
        // target[i] is piece i's slot; slots 0 to 7 lie on the outer ring and 8 to 15 on the inner
        // one.
        var target = new[] { 10, 7, 12, 3, 14, 11, 6, 1, 8, 13, 0, 5, 2, 9, 4, 15 };
        Room<ControlDragon>("SubCirculo", ":Izquierda:ControlLeft :Derecha:ControlRight", c =>
        {
            c.rotator = new GameObject("rotator").transform;
            c.startPos = Enumerable.Range(0, 16).Select(i => new Vector3(1000 + i * 100, -800, 0)).ToArray();
            c.finalPos = Enumerable.Range(0, 16).Select(i => Around(i < 8 ? 300 : 150, i % 8)).ToArray();
            for (int i = 0; i < 16; i++)
            {
                var slot = new GameObject("r" + i).AddComponent<CircleCollider2D>();
                slot.transform.position = c.finalPos[i];
                slot.radius = 30;
                slot.isTrigger = true;
                // A piece starts off the plate, one step before its target on the same ring. Piece
                // 8 has target 8, so ring 8 and from = 8 + 15 % 8 = 15, giving startPos[15] =
                // (2500, -800).
                int ring = target[i] / 8 * 8, from = ring + (target[i] + 7) % 8;
                var piece = Piece<DragonPiezas>(c, i.ToString(), c.startPos[from].x, c.startPos[from].y, "pieces", "ControlRotator");
                piece.GetComponent<DragonPiezas>().mypos = from;
            }
        });
        Enter("SubCirculo");
        Click("8");
        Host.RunSeconds(0.4f);
        Assert.True(GameObject.Find("8").GetComponent<DragonPiezas>().colocada);
        // A second click on the placed piece 8 sends it back to its start.
        Click("8");
        Host.RunSeconds(0.4f);
        Assert.Equal(new Vector3(2500, -800, 0), At("8"));
        for (int i = 0; i < 16; i++)
        {
            Click(i.ToString());
            Host.RunSeconds(0.4f);
        }
        Assert.Equal(15, GameObject.Find("8").GetComponent<DragonPiezas>().mypos);
        // A right turn moves piece 8 from 15 to 14, sets the rotator to 45 degrees and leaves the
        // piece unparented afterwards.
        Click("Derecha");
        Host.RunSeconds(0.6f);
        Assert.Equal(14, GameObject.Find("8").GetComponent<DragonPiezas>().mypos);
        Assert.Equal(45, GameObject.Find("rotator").transform.eulerAngles.z, 2);
        Assert.Null(GameObject.Find("8").transform.parent);
        Click("Izquierda");
        Host.RunSeconds(0.6f);
        Assert.False(Gc.puertaDespacho);
        // The first left turn undoes the right one. The second wraps piece 8 from 15 to its target
        // 8 on the inner ring, and the puzzle solves.
        Click("Izquierda");
        Host.RunSeconds(0.6f);
        Assert.True(ES2.Load<bool>("puertaDespacho"));
        Assert.Equal(8, GameObject.Find("8").GetComponent<DragonPiezas>().mypos);
        Assert.Equal("Biblioteca", Arrive());
    }
}
