/*
 * Manages the library scene. Three navigation methods send the player to other scenes through the
 * Fader transition, each gated on GameController flags. Alphas shows the doors, the placed
 * medallions, the magnifier and the hatch according to those same flags. A scene change is
 * requested by setting Transition.sceneToChange and then raising fadedNow. Start resolves the
 * shared controllers and runs Alphas once, so the room reflects saved progress on load.
 */
using UnityEngine;

public class ControlBiblioteca : MonoBehaviour {


    public tk2dSprite puertaPintura;
    public tk2dSprite puertaDespacho;
    GameController gc;
    private InventoryController iv;
    private TextController hintcontroller;
    private Transition tr;
    public tk2dSprite mverde;
    public tk2dSprite mrojo;
    public tk2dSprite lupamesa;
    public tk2dSprite mazul;
    public tk2dSprite mamarillo;
    public tk2dSprite compuerta;

    public AudioClip[] audios = new AudioClip[0];

    void Start()
    {
        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }

        iv = InventoryController._instance;

        if (gc == null)
        {
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }

        if (hintcontroller == null)
        {
            hintcontroller = GameObject.FindGameObjectWithTag("Pergamino").GetComponent<TextController>();
        }

        if (tr == null)
        {
            tr = GameObject.FindGameObjectWithTag("Fader").GetComponent<Transition>();
        }
        Alphas();
    }

    void AbrirPintura(){
        if(gc.puertaPintura){
            // Does nothing until the medallion wall (ControlMedallones) has set puertaPintura.
            tr.sceneToChange = "Pintura";
            tr.fadedNow = true;
        }
    }

    void IrPuzlePanel(){
        // Picks the puzzle by progress: the number panel until puzlebibliopesa is set, then the
        // circle puzzle until puertaDespacho is set. After both, the call does nothing. For
        // example, with puzlebibliopesa true and puertaDespacho false, it loads SubCirculo.
        if(!gc.puzlebibliopesa){
            tr.sceneToChange = "Subnumerobiblio";
            tr.fadedNow = true;
        }else if(!gc.puertaDespacho){
            tr.sceneToChange = "SubCirculo";
            tr.fadedNow = true;
        }
    }

    void AbrirDespacho(){
        if(gc.puertaDespacho){
            tr.sceneToChange = "Despacho";
            tr.fadedNow = true;
        }
    }

    /// <summary>
    /// Each sprite is either fully white or fully clear. No colliders change here, so the
    /// navigation methods rely on their own flag checks rather than on hidden doors being
    /// untappable.
    /// </summary>
    void Alphas(){
        if(gc.puertaDespacho){
            puertaDespacho.color = Color.white;
        }
        else{
            puertaDespacho.color = Color.clear;
        }

        if(gc.puertaPintura){
            puertaPintura.color = Color.white;
        }
        else{
            puertaPintura.color = Color.clear;
        }

        if (gc.medallonVerdeUsado)
        {
            mverde.color = Color.white;
        }
        else
        {
            mverde.color = Color.clear;
        }

        if (gc.medallonrojousado)
        {
            mrojo.color = Color.white;
        }
        else
        {
            mrojo.color = Color.clear;
        }

        if (gc.medallonazulusado)
        {
            mazul.color = Color.white;
        }
        else
        {
            mazul.color = Color.clear;
        }

        if (gc.medallonamarillousado)
        {
            mamarillo.color = Color.white;
        }
        else
        {
            mamarillo.color = Color.clear;
        }

        if (gc.lupausada)
        {
            lupamesa.color = Color.white;
        }
        else
        {
            lupamesa.color = Color.clear;
        }

        // The hatch appears once the number panel sets puzlebibliopesa.
        if (gc.puzlebibliopesa)
        {
            compuerta.color = Color.white;
        }
        else
        {
            compuerta.color = Color.clear;
        }

    }



}
