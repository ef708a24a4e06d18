/*
 * Keeps one persistent game-state object that holds every puzzle, door, item, guide and clue flag,
 * and writes each to ES2 storage under its own string key. Awake keeps the first instance alive
 * across scene loads and destroys later copies; the _controller getter finds one if it is accessed
 * before Awake has set it. Scene scripts change a flag and then call SaveGameStatus.
 * LoadGameStatus runs at Start and again after every scene load, copying back each stored key, so
 * a flag that was changed but not saved before a scene change reverts to its stored value, if one
 * exists.
 */
using System.Collections.Generic;
using UnityEngine;

public class GameController : MonoBehaviour
{


    /// <summary>
    /// Backing field for the singleton, set by Awake for the first instance or lazily by the
    /// _controller getter.
    /// </summary>
    static GameController controller;
    /// <summary>
    /// Serialized so they show in the inspector; the properties below are plain pass-throughs with
    /// no checks.
    /// </summary>
    [Header("General")]
    [SerializeField] bool _historia;
    [SerializeField] int _controlScenes;
    [SerializeField] bool _pistareciente;
    #region Propiedades
    /// <summary>
    /// LoadGameStatus assigns historia, PistaReciente and controlScenes through these properties,
    /// while SaveGameStatus reads the fields directly; both reach the same storage.
    /// </summary>
    public bool historia
    {
        get { return _historia; }
        set { _historia = value; }
    }
    public bool PistaReciente
    {
        get { return _pistareciente; }
        set { _pistareciente = value; }
    }
    /// <summary>
    /// Index of the last recorded scene. OnLevelWasLoaded saves it under controlScenes itself,
    /// SaveGameStatus never writes it, and LoadGameStatus reads it back.
    /// </summary>
    public int controlScenes
    {
        get { return _controlScenes; }
        set { _controlScenes = value; }
    }

    #endregion
    /// <summary>
    /// SaveGameStatus writes every flag here and LoadGameStatus reads it back under a key string.
    /// Some keys differ from the field name (tapaWcAbierta is stored as tapawc), so renaming a key
    /// leaves that flag at its current value when existing saves load.
    /// </summary>
    [Header("Controles progreso")]
    #region variables 
    public bool puertaEntradaMansion;
    public bool puertaAseo;
    public bool puertaBiblioteca;
    public bool puertaComedor;
    public bool puertaCocina;
    public bool puertaCobertizo;
    public bool puertaExclavos;
    public bool puertaAseoExclavos;
    public bool puertaDormIzqExclavos;
    public bool puertaDormDchaExclavos;
    public bool puertaAseoSup;
    public bool puertaBuhardilla;
    public bool puertaDormitorio1;
    public bool puertaDormitorio2;
    public bool puertaDormitorio3;
    public bool puertaPintura;
    public bool puertaDespacho;
    public bool llaveEntradaMansion;
    public bool palanca;
    public bool tapaAbierta;
    public bool palancaUsada;
    public bool puzleEstacionesResuelto;
    /// <summary>
    /// Read by ControlTapa: false means the next use opens the lid, and true means the next use
    /// changes scene.
    /// </summary>
    public bool tapaWcAbierta;
    public bool cajonAseoExclavosAbierto;
    /// <summary>
    /// ControlCajon sets this once when it hands out the key; while it is true, that class's Alphas
    /// keeps the key sprite clear.
    /// </summary>
    public bool llaveCocina;
    public bool llaveCocinaUsada;
    public bool agujagramofono;
    public bool agujagramofonousada;
    public bool llavepiano;
    public bool puzlepiano;
    public bool troncos;
    public bool puzleExclavos;
    public bool patacabra;
    public bool lupa;
    public bool lupausada;
    public bool puzleDormitorio2;
    public bool cizalla;
    public bool cizallaUsada;
    public bool patacabrausada;
    public bool troncosusados;
    public bool medallonrojo;
    public bool medallonrojousado;
    public bool puertaNevera;
    public bool martillo;
    public bool martilloUsado;
    public bool espejo;
    public bool llaveDorm1Exclavos;
    public bool medallonVerde;
    public bool medallonVerdeUsado;
    public bool puzleDorm3;
    public bool pomo;
    public bool pomousado;
    public bool puzleParejas;
    public bool medallonazul;
    public bool medallonazulusado;
    public bool fichas;
    public bool fichasusadas;
    public bool cajafuerte;
    public bool medallonamarillo;
    public bool medallonamarillousado;
    public bool cajondorm1;
    public bool ganzua;
    public bool puertaArmario;
    public bool puzleArmario;
    public bool papel1;
    public bool papel1Usado;
    public bool papel2;
    public bool papel2Usado;
    public bool papel3;
    public bool papel3Usado;
    public bool puzleCronologico;
    public bool alicates;
    public bool alicatesusados;
    public bool pesa;
    public bool pesausada;
    public bool puzlebibliopesa;
    public bool manivela;
    /// <summary>
    /// ControlCajon sets this when the crank item is consumed; it gates both the drawer sprite and
    /// the key reward.
    /// </summary>
    public bool manivelausada;
    public bool PuzleReloj;
    public bool llaveHerramientas;
    public bool llaveHerramientasUsadas;
    public bool navaja;
    public bool navajausada;
    public bool cartaleida;

    /// <summary>
    /// Stored under the lowercase keys guide1 to guide5.
    /// </summary>
    [Header("GUIAS")]
    public bool Guide1;
    public bool Guide2;
    public bool Guide3;
    public bool Guide4;
    public bool Guide5;

    /// <summary>
    /// pistasEncontradas is saved under the key pistaencontrada, not under the field name.
    /// </summary>
    [Header("Pistas")]
    public int pistasEncontradas;
    /// <summary>
    /// Saved and loaded as one whole list with ES2.Save and ES2.LoadList, whatever its length,
    /// empty included.
    /// </summary>
    public List<string> nombrePistas = new List<string>();
    public bool pista1;
    public bool pista2;
    public bool pista3;
    public bool pista4;
    public bool pista5;
    public bool pista6;
    public bool pista7;
    public bool pista8;
    /// <summary>
    /// The only field in this group that neither SaveGameStatus nor LoadGameStatus touches, so it
    /// keeps its value only in memory while this object lives.
    /// </summary>
    public bool resetFromFinal;
    #endregion
    #region Singleton
    /// <summary>
    /// Returns the stored instance. On first access before any Awake has run, it searches for an
    /// active GameController and marks it to survive scene loads.
    /// </summary>
    public static GameController _controller
    {
        get
        {

            if (controller == null)
            {
                controller = FindObjectOfType<GameController>();
                // Covers access before Awake, so a found instance survives scene loads just as one
                // set in Awake does.
                DontDestroyOnLoad(controller.gameObject);
            }

            return controller;
        }
    }
    #endregion


    /// <summary>
    /// The first instance to wake becomes the singleton and survives scene loads; any other copy,
    /// such as one placed in a later scene, destroys itself.
    /// </summary>
    void Awake()
    {
        if (controller == null)
        {
            controller = this;
            DontDestroyOnLoad(gameObject);
        }
        else if (this != controller)
        {
            // Destroying the whole GameObject also removes any other components on the duplicate.
            Destroy(gameObject);
        }
    }
    /// <summary>
    /// Initial load of stored progress; later scenes reload through OnLevelWasLoaded.
    /// </summary>
    void Start()
    {
        LoadGameStatus();
    }

    /// <summary>
    /// Unity calls this after each scene load with the scene's build index. Indices 0, 7, 8, 54 and
    /// 55 are never recorded: loading scene 12 stores 12, and loading scene 7 afterwards leaves
    /// controlScenes at 12.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {
        if (level != 0 && level != 7 && level != 8 && level != 54 && level != 55)
        {
            controlScenes = level;
            // Saved at once, because SaveGameStatus does not include this value.
            ES2.Save(_controlScenes, "controlScenes");

        }

        // Runs on every scene load, unrecorded ones included, and overwrites in-memory flags with
        // any stored values.
        LoadGameStatus();
    }

    /// <summary>
    /// Writes every persistent flag, counter and list under a fixed key; callers invoke it right
    /// after changing a flag, as ControlCajon and ControlTapa do. The key order here differs from
    /// LoadGameStatus, which does no harm because each value is found by key. A new field needs a
    /// matching Save line here and a Load block there with the same key string.
    /// </summary>
    public void SaveGameStatus()
    {



        ES2.Save(_historia, "historia");
        ES2.Save(_pistareciente, "pistareciente");
        ES2.Save(nombrePistas, "nombrePistas");
        ES2.Save(Guide1, "guide1");
        ES2.Save(Guide2, "guide2");
        ES2.Save(Guide3, "guide3");
        ES2.Save(Guide4, "guide4");
        ES2.Save(Guide5, "guide5");
        ES2.Save(pista1, "pista1");
        ES2.Save(pista2, "pista2");
        ES2.Save(pista3, "pista3");
        ES2.Save(pista4, "pista4");
        ES2.Save(pista5, "pista5");
        ES2.Save(pista6, "pista6");
        ES2.Save(pista7, "pista7");
        ES2.Save(pista8, "pista8");
        // Saved as an int, so LoadGameStatus must read it back with Load<int>, as it does.
        ES2.Save(pistasEncontradas, "pistaencontrada");
        ES2.Save(puertaEntradaMansion, "puertaEntradaMansion");
        ES2.Save(puertaComedor, "puertaComedor");
        ES2.Save(puertaBiblioteca, "puertaBiblioteca");
        ES2.Save(puertaAseo, "puertaAseo");
        ES2.Save(puertaCocina, "puertaCocina");
        ES2.Save(puertaCobertizo, "puertaCobertizo");
        ES2.Save(puertaExclavos, "puertaExclavos");
        ES2.Save(puertaAseoExclavos, "puertaAseoExclavos");
        ES2.Save(puertaDormDchaExclavos, "puertaDormDchaExclavos");
        ES2.Save(puertaDormIzqExclavos, "puertaDormIzqExclavos");
        ES2.Save(puertaAseoSup, "puertaAseoSup");
        ES2.Save(puertaBuhardilla, "puertaBuhardilla");
        ES2.Save(puertaDormitorio1, "puertaDormitorio1");
        ES2.Save(puertaDormitorio2, "puertaDormitorio2");
        ES2.Save(puertaDormitorio3, "puertaDormitorio3");
        ES2.Save(puertaPintura, "puertaPintura");
        ES2.Save(puertaDespacho, "puertaDespacho");
        ES2.Save(llaveEntradaMansion, "llaveEntradaMansion");
        ES2.Save(palanca, "palanca");
        ES2.Save(tapaAbierta, "tapaAbierta");
        ES2.Save(palancaUsada, "palancaUsada");
        // From here on several keys are shortened or lowercased forms of the field name
        // (puzleestaciones, tapawc, cajonexclavos, llavecocina); LoadGameStatus must use the same
        // strings.
        ES2.Save(puzleEstacionesResuelto, "puzleestaciones");
        ES2.Save(tapaWcAbierta, "tapawc");
        ES2.Save(cajonAseoExclavosAbierto, "cajonexclavos");
        ES2.Save(llaveCocina, "llavecocina");
        ES2.Save(llaveCocinaUsada, "llavecocinausada");
        ES2.Save(agujagramofono, "agujagramofono");
        ES2.Save(agujagramofonousada, "agujagramofonousada");
        ES2.Save(llavepiano, "llavepiano");
        ES2.Save(puzlepiano, "puzlepiano");
        ES2.Save(troncos, "troncos");
        ES2.Save(puzleExclavos, "puzleExclavos");
        ES2.Save(patacabra, "patacabra");
        ES2.Save(lupa, "lupa");
        ES2.Save(lupausada, "lupausada");
        // puzleDormitorio2 is stored as puzledor2.
        ES2.Save(puzleDormitorio2, "puzledor2");
        ES2.Save(cizalla, "cizalla");
        ES2.Save(cizallaUsada, "cizallausada");
        ES2.Save(troncosusados, "troncosusados");
        ES2.Save(patacabrausada, "patacabrausada");
        ES2.Save(medallonrojo, "medallonrojo");
        ES2.Save(medallonrojousado, "medallonrojousado");
        ES2.Save(puertaNevera, "puertanevera");
        ES2.Save(martillo, "martillo");
        ES2.Save(martilloUsado, "martillousado");
        ES2.Save(espejo, "espejo");
        // llaveDorm1Exclavos is stored as dorm1exclavos, without the llave part of the field name.
        ES2.Save(llaveDorm1Exclavos, "dorm1exclavos");
        ES2.Save(medallonVerde, "medallonverde");
        ES2.Save(medallonVerdeUsado, "medallonverdeusado");
        ES2.Save(puzleDorm3, "puzledorm3");
        ES2.Save(pomo, "pomo");
        ES2.Save(pomousado, "pomousado");
        ES2.Save(puzleParejas, "puzleParejas");
        ES2.Save(medallonazul, "medallonazul");
        ES2.Save(medallonazulusado, "medallonazulusado");
        ES2.Save(fichas, "fichas");
        ES2.Save(fichasusadas, "fichasusadas");
        ES2.Save(cajafuerte, "cajafuerte");
        ES2.Save(medallonamarillo, "medallonamarillo");
        ES2.Save(medallonamarillousado, "medallonamarillousado");
        ES2.Save(cajondorm1, "cajondorm1");
        ES2.Save(ganzua, "ganzua");
        ES2.Save(puzleArmario, "puzleArmario");
        ES2.Save(puertaArmario, "puertaArmario");
        ES2.Save(papel1, "papel1");
        ES2.Save(papel2, "papel2");
        ES2.Save(papel3, "papel3");
        ES2.Save(puzleCronologico, "puzlecronologico");
        ES2.Save(alicates, "alicates");
        ES2.Save(alicatesusados, "alicatesusados");
        ES2.Save(pesa, "pesa");
        ES2.Save(pesausada, "pesausada");
        // puzlebibliopesa is stored as bibliopesa.
        ES2.Save(puzlebibliopesa, "bibliopesa");
        ES2.Save(manivela, "manivela");
        ES2.Save(manivelausada, "manivelausada");
        // PuzleReloj, the one flag with a capital first letter, is stored in lowercase as
        // puzlereloj.
        ES2.Save(PuzleReloj, "puzlereloj");
        ES2.Save(llaveHerramientas, "llaveherramientas");
        ES2.Save(llaveHerramientasUsadas, "llaveherramientasusadas");
        ES2.Save(navaja, "navaja");
        ES2.Save(navajausada, "navajausada");
        ES2.Save(papel1Usado, "papel1Usado");
        ES2.Save(papel2Usado, "papel2Usado");
        ES2.Save(papel3Usado, "papel3Usado");
        ES2.Save(cartaleida, "cartaleida");

    }

    /// <summary>
    /// Copies each stored value back into its field. A key that storage lacks leaves its field
    /// untouched, so a fresh game keeps the inspector values. Each value is read with the type it
    /// was saved with: bools with Load&lt;bool&gt;, the two ints with Load&lt;int&gt; and the list
    /// with LoadList&lt;string&gt;.
    /// </summary>
    public void LoadGameStatus()
    {

        if (ES2.Exists("historia"))
        {
            // Assigned through the property, which writes _historia.
            historia = ES2.Load<bool>("historia");
        }


        if (ES2.Exists("pistareciente"))
        {
            PistaReciente = ES2.Load<bool>("pistareciente");
        }

        // Restores the scene index written by OnLevelWasLoaded.
        if (ES2.Exists("controlScenes"))
        {
            controlScenes = ES2.Load<int>("controlScenes");

        }

        if (ES2.Exists("guide1"))
        {
            // Each guide flag is read only if its key exists, like every other value here.
            Guide1 = ES2.Load<bool>("guide1");
        }
        if (ES2.Exists("guide2"))
        {
            Guide2 = ES2.Load<bool>("guide2");
        }
        if (ES2.Exists("guide3"))
        {
            Guide3 = ES2.Load<bool>("guide3");
        }
        if (ES2.Exists("guide4"))
        {
            Guide4 = ES2.Load<bool>("guide4");
        }
        if (ES2.Exists("guide5"))
        {
            Guide5 = ES2.Load<bool>("guide5");
        }
        if (ES2.Exists("nombrePistas"))
        {
            // Replaces the nombrePistas list with the stored list.
            nombrePistas = ES2.LoadList<string>("nombrePistas");
        }

        // pista1 to pista8 are read one by one under keys that match their names.
        if (ES2.Exists("pista1"))
        {
            pista1 = ES2.Load<bool>("pista1");
        }
        if (ES2.Exists("pista2"))
        {
            pista2 = ES2.Load<bool>("pista2");
        }
        if (ES2.Exists("pista3"))
        {
            pista3 = ES2.Load<bool>("pista3");
        }
        if (ES2.Exists("pista4"))
        {
            pista4 = ES2.Load<bool>("pista4");
        }
        if (ES2.Exists("pista5"))
        {
            pista5 = ES2.Load<bool>("pista5");
        }
        if (ES2.Exists("pista6"))
        {
            pista6 = ES2.Load<bool>("pista6");
        }
        if (ES2.Exists("pista7"))
        {
            pista7 = ES2.Load<bool>("pista7");
        }
        if (ES2.Exists("pista8"))
        {
            pista8 = ES2.Load<bool>("pista8");
        }
        if (ES2.Exists("puertaEntradaMansion"))
        {
            puertaEntradaMansion = ES2.Load<bool>("puertaEntradaMansion");
        }
        if (ES2.Exists("puertaComedor"))
        {
            puertaComedor = ES2.Load<bool>("puertaComedor");
        }
        if (ES2.Exists("puertaBiblioteca"))
        {
            puertaBiblioteca = ES2.Load<bool>("puertaBiblioteca");
        }
        if (ES2.Exists("puertaAseo"))
        {
            puertaAseo = ES2.Load<bool>("puertaAseo");
        }
        if (ES2.Exists("puertaCocina"))
        {
            puertaCocina = ES2.Load<bool>("puertaCocina");
        }
        if (ES2.Exists("puertaCobertizo"))
        {
            puertaCobertizo = ES2.Load<bool>("puertaCobertizo");
        }
        if (ES2.Exists("puertaExclavos"))
        {
            puertaExclavos = ES2.Load<bool>("puertaExclavos");
        }
        if (ES2.Exists("puertaAseoExclavos"))
        {
            puertaAseoExclavos = ES2.Load<bool>("puertaAseoExclavos");
        }
        if (ES2.Exists("puertaDormDchaExclavos"))
        {
            puertaDormDchaExclavos = ES2.Load<bool>("puertaDormDchaExclavos");
        }
        if (ES2.Exists("puertaDormIzqExclavos"))
        {
            puertaDormIzqExclavos = ES2.Load<bool>("puertaDormIzqExclavos");
        }
        if (ES2.Exists("puertaAseoSup"))
        {
            puertaAseoSup = ES2.Load<bool>("puertaAseoSup");
        }
        if (ES2.Exists("puertaBuhardilla"))
        {
            puertaBuhardilla = ES2.Load<bool>("puertaBuhardilla");
        }
        if (ES2.Exists("puertaDormitorio1"))
        {
            puertaDormitorio1 = ES2.Load<bool>("puertaDormitorio1");
        }
        if (ES2.Exists("puertaDormitorio2"))
        {
            puertaDormitorio2 = ES2.Load<bool>("puertaDormitorio2");
        }
        if (ES2.Exists("puertaDormitorio3"))
        {
            puertaDormitorio3 = ES2.Load<bool>("puertaDormitorio3");
        }
        if (ES2.Exists("puertaPintura"))
        {
            puertaPintura = ES2.Load<bool>("puertaPintura");
        }
        if (ES2.Exists("puertaDespacho"))
        {
            puertaDespacho = ES2.Load<bool>("puertaDespacho");
        }
        if (ES2.Exists("llaveEntradaMansion"))
        {
            llaveEntradaMansion = ES2.Load<bool>("llaveEntradaMansion");
        }
        if (ES2.Exists("palanca"))
        {
            palanca = ES2.Load<bool>("palanca");
        }
        if (ES2.Exists("tapaAbierta"))
        {
            tapaAbierta = ES2.Load<bool>("tapaAbierta");
        }
        if (ES2.Exists("palancaUsada"))
        {
            palancaUsada = ES2.Load<bool>("palancaUsada");
        }
        if (ES2.Exists("puzleestaciones"))
        {
            puzleEstacionesResuelto = ES2.Load<bool>("puzleestaciones");
        }
        if (ES2.Exists("tapawc"))
        {
            // Reads the shortened tapawc key written by SaveGameStatus.
            tapaWcAbierta = ES2.Load<bool>("tapawc");
        }
        if (ES2.Exists("cajonexclavos"))
        {
            cajonAseoExclavosAbierto = ES2.Load<bool>("cajonexclavos");
        }
        if (ES2.Exists("llavecocina"))
        {
            // llavecocina and llavecocinausada are the lowercase keys for llaveCocina and
            // llaveCocinaUsada.
            llaveCocina = ES2.Load<bool>("llavecocina");
        }
        if (ES2.Exists("llavecocinausada"))
        {
            llaveCocinaUsada = ES2.Load<bool>("llavecocinausada");
        }
        if (ES2.Exists("agujagramofono"))
        {
            agujagramofono = ES2.Load<bool>("agujagramofono");
        }
        if (ES2.Exists("agujagramofonousada"))
        {
            agujagramofonousada = ES2.Load<bool>("agujagramofonousada");
        }
        if (ES2.Exists("llavepiano"))
        {
            llavepiano = ES2.Load<bool>("llavepiano");
        }
        if (ES2.Exists("puzlepiano"))
        {
            puzlepiano = ES2.Load<bool>("puzlepiano");
        }
        if (ES2.Exists("troncos"))
        {
            troncos = ES2.Load<bool>("troncos");
        }
        if (ES2.Exists("puzleExclavos"))
        {
            puzleExclavos = ES2.Load<bool>("puzleExclavos");
        }
        if (ES2.Exists("patacabra"))
        {
            patacabra = ES2.Load<bool>("patacabra");
        }
        if (ES2.Exists("lupa"))
        {
            lupa = ES2.Load<bool>("lupa");
        }
        if (ES2.Exists("lupausada"))
        {
            lupausada = ES2.Load<bool>("lupausada");
        }
        if (ES2.Exists("puzledor2"))
        {
            puzleDormitorio2 = ES2.Load<bool>("puzledor2");
        }
        if (ES2.Exists("cizalla"))
        {
            cizalla = ES2.Load<bool>("cizalla");
        }
        if (ES2.Exists("cizallausada"))
        {
            cizallaUsada = ES2.Load<bool>("cizallausada");
        }
        if (ES2.Exists("troncosusados"))
        {
            troncosusados = ES2.Load<bool>("troncosusados");
        }
        if (ES2.Exists("patacabrausada"))
        {
            patacabrausada = ES2.Load<bool>("patacabrausada");
        }
        if (ES2.Exists("medallonrojo"))
        {
            medallonrojo = ES2.Load<bool>("medallonrojo");
        }
        if (ES2.Exists("medallonrojousado"))
        {
            medallonrojousado = ES2.Load<bool>("medallonrojousado");
        }
        if (ES2.Exists("martillo"))
        {
            martillo = ES2.Load<bool>("martillo");
        }
        if (ES2.Exists("martillousado"))
        {
            martilloUsado = ES2.Load<bool>("martillousado");
        }
        if (ES2.Exists("puertanevera"))
        {
            puertaNevera = ES2.Load<bool>("puertanevera");
        }
        if (ES2.Exists("espejo"))
        {
            espejo = ES2.Load<bool>("espejo");
        }
        if (ES2.Exists("dorm1exclavos"))
        {
            // dorm1exclavos maps back to llaveDorm1Exclavos.
            llaveDorm1Exclavos = ES2.Load<bool>("dorm1exclavos");
        }
        if (ES2.Exists("medallonverde"))
        {
            medallonVerde = ES2.Load<bool>("medallonverde");
        }
        if (ES2.Exists("medallonverdeusado"))
        {
            medallonVerdeUsado = ES2.Load<bool>("medallonverdeusado");
        }
        if (ES2.Exists("puzledorm3"))
        {
            puzleDorm3 = ES2.Load<bool>("puzledorm3");
        }
        if (ES2.Exists("pomo"))
        {
            pomo = ES2.Load<bool>("pomo");
        }
        if (ES2.Exists("pomousado"))
        {
            pomousado = ES2.Load<bool>("pomousado");
        }
        // pistasEncontradas is restored here, among the item flags, under the same pistaencontrada
        // key used when saving.
        if (ES2.Exists("pistaencontrada"))
        {
            pistasEncontradas = ES2.Load<int>("pistaencontrada");
        }
        if (ES2.Exists("puzleParejas"))
        {
            puzleParejas = ES2.Load<bool>("puzleParejas");
        }
        if (ES2.Exists("medallonazul"))
        {
            medallonazul = ES2.Load<bool>("medallonazul");
        }
        if (ES2.Exists("medallonazulusado"))
        {
            medallonazulusado = ES2.Load<bool>("medallonazulusado");
        }
        if (ES2.Exists("fichas"))
        {
            fichas = ES2.Load<bool>("fichas");
        }
        if (ES2.Exists("fichasusadas"))
        {
            fichasusadas = ES2.Load<bool>("fichasusadas");
        }
        if (ES2.Exists("cajafuerte"))
        {
            cajafuerte = ES2.Load<bool>("cajafuerte");
        }
        if (ES2.Exists("medallonamarillo"))
        {
            medallonamarillo = ES2.Load<bool>("medallonamarillo");
        }
        if (ES2.Exists("medallonamarillousado"))
        {
            medallonamarillousado = ES2.Load<bool>("medallonamarillousado");
        }
        if (ES2.Exists("cajondorm1"))
        {
            cajondorm1 = ES2.Load<bool>("cajondorm1");
        }
        if (ES2.Exists("ganzua"))
        {
            ganzua = ES2.Load<bool>("ganzua");
        }
        if (ES2.Exists("puzleArmario"))
        {
            puzleArmario = ES2.Load<bool>("puzleArmario");
        }
        if (ES2.Exists("puertaArmario"))
        {
            puertaArmario = ES2.Load<bool>("puertaArmario");
        }
        if (ES2.Exists("papel1"))
        {
            papel1 = ES2.Load<bool>("papel1");
        }
        if (ES2.Exists("papel2"))
        {
            papel2 = ES2.Load<bool>("papel2");
        }
        if (ES2.Exists("papel3"))
        {
            papel3 = ES2.Load<bool>("papel3");
        }
        if (ES2.Exists("puzlecronologico"))
        {
            puzleCronologico = ES2.Load<bool>("puzlecronologico");
        }
        if (ES2.Exists("alicates"))
        {
            alicates = ES2.Load<bool>("alicates");
        }
        if (ES2.Exists("alicatesusados"))
        {
            alicatesusados = ES2.Load<bool>("alicatesusados");
        }
        if (ES2.Exists("pesa"))
        {
            pesa = ES2.Load<bool>("pesa");
        }
        if (ES2.Exists("pesausada"))
        {
            pesausada = ES2.Load<bool>("pesausada");
        }
        if (ES2.Exists("bibliopesa"))
        {
            // bibliopesa maps back to puzlebibliopesa.
            puzlebibliopesa = ES2.Load<bool>("bibliopesa");
        }
        if (ES2.Exists("manivela"))
        {
            manivela = ES2.Load<bool>("manivela");
        }
        if (ES2.Exists("manivelausada"))
        {
            // manivelausada is the flag ControlCajon checks before any drawer or key action.
            manivelausada = ES2.Load<bool>("manivelausada");
        }
        if (ES2.Exists("puzlereloj"))
        {
            PuzleReloj = ES2.Load<bool>("puzlereloj");
        }
        if (ES2.Exists("llaveherramientas"))
        {
            llaveHerramientas = ES2.Load<bool>("llaveherramientas");
        }
        if (ES2.Exists("llaveherramientasusadas"))
        {
            llaveHerramientasUsadas = ES2.Load<bool>("llaveherramientasusadas");
        }
        if (ES2.Exists("navaja"))
        {
            navaja = ES2.Load<bool>("navaja");
        }
        if (ES2.Exists("navajausada"))
        {
            navajausada = ES2.Load<bool>("navajausada");
        }
        // The papelNUsado flags are loaded last, as they are saved last, though the order has no
        // effect on lookup.
        if (ES2.Exists("papel1Usado"))
        {
            papel1Usado = ES2.Load<bool>("papel1Usado");
        }
        if (ES2.Exists("papel2Usado"))
        {
            papel2Usado = ES2.Load<bool>("papel2Usado");
        }
        if (ES2.Exists("papel3Usado"))
        {
            papel3Usado = ES2.Load<bool>("papel3Usado");
        }
        // Last key read; any flag added to SaveGameStatus needs a block like this one with the
        // same key.
        if (ES2.Exists("cartaleida"))
        {
            cartaleida = ES2.Load<bool>("cartaleida");
        }
    }


}
