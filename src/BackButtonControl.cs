/*
 * Shows or hides a back button depending on the active scene and, when it is pressed, plays its
 * sound and points the scene fader at a fixed parent scene for the current one. Start caches the
 * Transition on the object tagged "Fader" and the GameController component. Update switches the
 * button's sprite and tk2dUIItem on or off every frame from the active scene name. BackButton maps
 * the current scene name to a target name and hands it to the Transition by setting sceneToChange
 * and then fadedNow.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class BackButtonControl : MonoBehaviour {

	/// <summary>
	/// Cached fader component. BackButton looks it up again if it is still null.
	/// </summary>
	private Transition transition;
	private GameController gc; 

	void Start()
	{
		// FindGameObjectWithTag returns null when no object carries the "Fader" tag, and
		// GetComponent on that null throws. Every scene that shows this button therefore needs a
		// tagged fader object.
		if (transition == null) { transition = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition> (); }
		// GameObject.Find matches the exact object name among active objects. It fails the same
		// way if no object named "GameController" exists.
		if (gc == null) { gc = GameObject.Find ("GameController").GetComponent<GameController> (); }
	}

	void Update()
	{
		// The check runs every frame, so the button's visibility follows a scene change without
		// any extra call.
		string sceneName = SceneManager.GetActiveScene().name;
		// None of the scenes in this list has an entry in BackButton's map, so the button is
		// hidden and made unclickable there. Any other scene that also has no entry in BackButton
		// shows a button that only plays its sound.
		if (sceneName == "EntradaCasa" || sceneName == "Menu" || sceneName == "Opciones" ||
			sceneName == "Intro1" || sceneName == "Intro2" || sceneName == "Intro3" ||
			sceneName == "final1" || sceneName == "final2" || sceneName == "final3" ||
			sceneName == "Intro4" || sceneName == "Intro5")
		{
            // Turning off both the renderer and the tk2dUIItem hides the button and stops it
            // taking input. Turning off only one would leave it invisible but clickable, or
            // visible but inert.
            GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<tk2dUIItem>().enabled = false;

        }else{
            // This component must sit on an object that also has a SpriteRenderer and a
            // tk2dUIItem, or GetComponent returns null and this line throws every frame.
            GetComponent<SpriteRenderer>().enabled = true;
            gameObject.GetComponent<tk2dUIItem>().enabled = true;

        }
	}

	/// <summary>
	/// Called by the button's UI event. It plays the click on the attached AudioSource first, then
	/// tests the active scene name against each case in turn. The cases are separate ifs with
	/// distinct names, so at most one matches; if none matches, only the sound plays. Example: from
	/// "Subpiano" the target is "Buhardilla". Pressing again once that scene is active leads to
	/// "PasilloIzquierda", then "Recibidor", then "SubEntrada", then "EntradaCasa", where Update
	/// hides the button.
	/// </summary>
	public void BackButton () {
		gameObject.GetComponent<AudioSource>().Play();
		// Repeated lookup, so a press still works if the cached reference is null at this point.
		if (transition == null) { transition = GameObject.FindGameObjectWithTag ("Fader").GetComponent<Transition> (); }
		// Every case sets sceneToChange before fadedNow, so the target is already in place when
		// the fade flag is raised.
		if (SceneManager.GetActiveScene ().name == "SubEntrada") {
			transition.sceneToChange = "EntradaCasa";
			transition.fadedNow = true;
            
        }
		if (SceneManager.GetActiveScene ().name == "Recibidor") {
			transition.sceneToChange = "SubEntrada";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene ().name == "Cocina") {
			transition.sceneToChange = "Comedor";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene ().name == "Biblioteca") {
			transition.sceneToChange = "Recibidor";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "Aseo")
		{
			transition.sceneToChange = "Recibidor";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "Comedor")
		{
			transition.sceneToChange = "Recibidor";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "SubCobertizo")
		{
			transition.sceneToChange = "EntradaCasa";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "Cobertizo")
		{
            transition.sceneToChange = "SubCobertizo";
			transition.fadedNow = true;
		}

        // The *Exclavos scenes form their own chain back to "EntradaCasa" through
        // "SubEntradaExclavos", not through "SubEntrada".
        if (SceneManager.GetActiveScene().name == "SubEntradaExclavos")
        {
            transition.sceneToChange = "EntradaCasa";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "RecibidorExclavos")
        {
            transition.sceneToChange = "SubEntradaExclavos";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "AseoExclavos")
        {
            transition.sceneToChange = "RecibidorExclavos";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "DormDchaExclavos")
        {
            transition.sceneToChange = "RecibidorExclavos";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "DormIzqExclavos")
        {
            transition.sceneToChange = "RecibidorExclavos";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "PasilloDerecha")
		{
			transition.sceneToChange = "Recibidor";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "PasilloIzquierda")
		{
			transition.sceneToChange = "Recibidor";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "AseoSup")
		{
			transition.sceneToChange = "PasilloIzquierda";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "Buhardilla")
		{
			transition.sceneToChange = "PasilloIzquierda";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "Dormitorio1")
		{
			transition.sceneToChange = "PasilloIzquierda";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "Dormitorio2")
		{
			transition.sceneToChange = "PasilloDerecha";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "Dormitorio3")
		{
			transition.sceneToChange = "PasilloDerecha";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "Despacho")
		{
			transition.sceneToChange = "Biblioteca";
			transition.fadedNow = true;
		}
        if (SceneManager.GetActiveScene().name == "Pintura")
        {
            transition.sceneToChange = "Biblioteca";
            transition.fadedNow = true;
        }
        // Each Sub* scene from here on returns to one fixed room scene. For example,
        // "SubPuzleDor2" returns to "Dormitorio2".
        if (SceneManager.GetActiveScene().name == "SubPuzleComoda")
		{
			transition.sceneToChange = "Recibidor";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "SubCuadroPasilloDcha")
		{
			transition.sceneToChange = "PasilloDerecha";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "SubPantallaTapaVater")
		{
			transition.sceneToChange = "Aseo";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "Subpuzlecodigos")
		{
			transition.sceneToChange = "Recibidor";
			transition.fadedNow = true;
		}
		if (SceneManager.GetActiveScene().name == "Subpiano")
		{
			transition.sceneToChange = "Buhardilla";
			transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "SubMedallones")
        {
            transition.sceneToChange = "Biblioteca";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "SubLupa")
        {
            transition.sceneToChange = "Biblioteca";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "SubPuzleExclavos")
        {
            transition.sceneToChange = "DormDchaExclavos";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "SubPuzleDor2")
        {
            transition.sceneToChange = "Dormitorio2";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "SubTV")
        {
            transition.sceneToChange = "PasilloIzquierda";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "SubPuzleDorm3")
        {
            transition.sceneToChange = "Dormitorio3";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "Subcajafuerte")
        {
            transition.sceneToChange = "Dormitorio1";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "Subpuertadorm1")
        {
            transition.sceneToChange = "PasilloIzquierda";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "Subpuzlexclizq")
        {
            transition.sceneToChange = "DormIzqExclavos";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "SubPuzleArmario")
        {
            transition.sceneToChange = "Dormitorio3";
            transition.fadedNow = true;
        }
        // "Pintura" in turn returns to "Biblioteca", so "SubCronologico" sits two presses away
        // from that scene.
        if (SceneManager.GetActiveScene().name == "SubCronologico")
        {
            transition.sceneToChange = "Pintura";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "Subnumerobiblio")
        {
            transition.sceneToChange = "Biblioteca";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "Subreloj")
        {
            transition.sceneToChange = "Comedor";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "SubCirculo")
        {
            transition.sceneToChange = "Biblioteca";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "Subcajaherramientas")
        {
            transition.sceneToChange = "DormDchaExclavos";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "SubBalanza")
        {
            transition.sceneToChange = "Cobertizo";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "Subcarta")
        {
            transition.sceneToChange = "Despacho";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "SubCartaEsclavo")
        {
            transition.sceneToChange = "DormIzqExclavos";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "SubCartaDorm1")
        {
            transition.sceneToChange = "Dormitorio1";
            transition.fadedNow = true;
        }
        if (SceneManager.GetActiveScene().name == "SubCartaDorm2")
        {
            transition.sceneToChange = "Dormitorio2";
            transition.fadedNow = true;
        }
	}
}
