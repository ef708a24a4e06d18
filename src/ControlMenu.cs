/*
 * Drives the main menu. The start button's label and action depend on whether the GameController
 * reports progress through historia, the options panel slides in and out with DOTween, and other
 * buttons open external pages. Awake takes the GameController from the static _controller field,
 * which must already be set because Start uses it at once. Start picks the localized "Start" or
 * "Continue" term through I2 Localization. ButtonStart either begins at "Intro1" or resumes by
 * mapping the stored controlScenes number to a scene name.
 */
using UnityEngine;
using DG.Tweening;
using TMPro;
using I2.Loc;

public class ControlMenu : MonoBehaviour {

	private GameController gc;
	public TextMeshPro textBotonStart;
	/// <summary>
	/// Static, so there is one value for all instances, and other classes can read it without a
	/// reference. It is true while the options panel is open.
	/// </summary>
	public static bool optionsOnFire = false;
	public GameObject panelOptions;

	void Awake()

	{
		// Read from the static field rather than found by name. If that field is still null here,
		// UpdateText throws in Start.
		gc = GameController._controller;
	}

	void Start ()
    {
    
		UpdateText ();

	}

	/// <summary>
	/// Public, so the label can be refreshed after historia changes. The else-if repeats the
	/// negated test, so exactly one branch runs.
	/// </summary>
	public void UpdateText(){
		if (!gc.historia) {
			textBotonStart.text = LocalizationManager.GetTermTranslation ("Start");
		}else if (gc.historia) {
			textBotonStart.text = LocalizationManager.GetTermTranslation ("Continue");
		}
		}

	void Options()
    {
		optionsOnFire=true;
        // DOMoveY moves the panel's world Y position to 0 over 0.5 seconds at constant speed.
        // CerrarOpciones sends it back to Y 1920 along the same linear half-second path.
        panelOptions.transform.DOMoveY(0, 0.5f).SetEase (Ease.Linear);

    }

	void CerrarOpciones()
	{
		optionsOnFire=false;
		// The panel stays active and is only moved away. The flag clears at once, before the tween
		// finishes.
		panelOptions.transform.DOMoveY(1920, 0.5f).SetEase (Ease.Linear);

	}

	void OtherGames()
	{
		Application.OpenURL ("ENTER YOUR DEVELOPER URL PAGE FOR GOOGLE PLAY");
	}

	/// <summary>
	/// With historia false the game starts at "Intro1". Otherwise controlScenes selects the scene.
	/// The checks are separate ifs with distinct values, so at most one load runs. A value with no
	/// case, such as 0, 2 to 8, 54, 55 or anything above 58, loads nothing and leaves the menu on
	/// screen. Example: controlScenes 27 loads "Dormitorio2".
	/// </summary>
	void ButtonStart()
	{
		if (!gc.historia) {
			
			Application.LoadLevel ("Intro1");
		} else if (gc.historia) {
			// CerrarPistas passes the same controlScenes value to LoadLevel as a build index. Here
			// the number is only matched against this table, so the two agree only where each
			// number equals that scene's build index.
			if (gc.controlScenes == 1) {
				
				Application.LoadLevel ("EntradaCasa");
			}
			if (gc.controlScenes == 9) {
				
				Application.LoadLevel ("SubEntrada");
			}
			if (gc.controlScenes == 10) {
				
				Application.LoadLevel ("Recibidor");
			}
			if (gc.controlScenes == 11) {
				
				Application.LoadLevel ("Aseo");
			}
			if (gc.controlScenes == 12) {
				
				Application.LoadLevel ("Cocina");
			}
			if (gc.controlScenes == 13) {
				
				Application.LoadLevel ("Comedor");
			}
			if (gc.controlScenes == 14) {
				
				Application.LoadLevel ("Biblioteca");
			}
			if (gc.controlScenes == 15) {
				
				Application.LoadLevel ("SubCobertizo");
			}
			if (gc.controlScenes == 16) {
				
				Application.LoadLevel ("Cobertizo");
			}
            if (gc.controlScenes == 17)
            {

                Application.LoadLevel("SubEntradaExclavos");
            }
            if (gc.controlScenes == 18)
            {

                Application.LoadLevel("RecibidorExclavos");
            }
            if (gc.controlScenes == 19)
            {

                Application.LoadLevel("AseoExclavos");
            }
            if (gc.controlScenes == 20)
            {

                Application.LoadLevel("DormDchaExclavos");
            }
            if (gc.controlScenes == 21)
            {

                Application.LoadLevel("DormIzqExclavos");
            }
            if (gc.controlScenes == 22)
            {

                Application.LoadLevel("PasilloDerecha");
            }
            if (gc.controlScenes == 23)
			{

				Application.LoadLevel("PasilloIzquierda");
			}
			if (gc.controlScenes == 24)
			{
				
				Application.LoadLevel("AseoSup");
			}
			if (gc.controlScenes == 25)
			{
				
				Application.LoadLevel("Buhardilla");
			}
			if (gc.controlScenes == 26)
			{
				
				Application.LoadLevel("Dormitorio1");
			}
			if (gc.controlScenes == 27)
			{
				
				Application.LoadLevel("Dormitorio2");
			}
			if (gc.controlScenes == 28)
			{
				
				Application.LoadLevel("Dormitorio3");
			}
			if (gc.controlScenes == 29)
			{
				
				Application.LoadLevel("Pintura");
			}
			if (gc.controlScenes == 30)
			{
				
				Application.LoadLevel("Despacho");
			}
			if (gc.controlScenes == 31)
			{
				
				Application.LoadLevel("SubPuzleComoda");
			}
			if (gc.controlScenes == 32)
			{
				
				Application.LoadLevel("SubCuadroPasilloDcha");
			}
			if (gc.controlScenes == 33)
			{
				
				Application.LoadLevel("SubPantallaTapaVater");
			}
			if (gc.controlScenes == 34)
			{
				
				Application.LoadLevel("Subpuzlecodigos");
			}
			if (gc.controlScenes == 35)
			{
				
				Application.LoadLevel("Subpiano");
			}
			if (gc.controlScenes == 36)
			{
				
				Application.LoadLevel("SubMedallones");
			}
			if (gc.controlScenes == 37)
			{
				
				Application.LoadLevel("SubLupa");
			}
            if (gc.controlScenes == 38)
            {

                Application.LoadLevel("SubPuzleExclavos");
            }
            if (gc.controlScenes == 39)
            {

                Application.LoadLevel("SubPuzleDor2");
            }
            if (gc.controlScenes == 40)
            {

                Application.LoadLevel("SubTV");
            }
            if (gc.controlScenes == 41)
            {

                Application.LoadLevel("SubPuzleDorm3");
            }
            if (gc.controlScenes == 42)
            {

                Application.LoadLevel("Subcajafuerte");
            }
            if (gc.controlScenes == 43)
            {

                Application.LoadLevel("Subpuertadorm1");
            }
            if (gc.controlScenes == 44)
            {

                Application.LoadLevel("Subpuzlexclizq");
            }
            if (gc.controlScenes == 45)
            {

                Application.LoadLevel("SubPuzleArmario");
            }
            if (gc.controlScenes == 46)
            {

                Application.LoadLevel("SubCronologico");
            }
            if (gc.controlScenes == 47)
            {

                Application.LoadLevel("Subnumerobiblio");
            }
            if (gc.controlScenes == 48)
            {

                Application.LoadLevel("Subreloj");
            }
            if (gc.controlScenes == 49)
            {

                Application.LoadLevel("SubCirculo");
            }
            if (gc.controlScenes == 50)
            {

                Application.LoadLevel("Subcajaherramientas");
            }
            if (gc.controlScenes == 51)
            {

                Application.LoadLevel("SubBalanza");
            }
            if (gc.controlScenes == 52)
            {

                Application.LoadLevel("Subcarta");
            }
            // 53 resumes at "final1", the same scene CloseGuide fades to on a second Guide4 close.
            if (gc.controlScenes == 53)
            {

                Application.LoadLevel("final1");
            }
            if (gc.controlScenes == 56)
            {

                Application.LoadLevel("SubCartaEsclavo");
            }
            if (gc.controlScenes == 57)
            {

                Application.LoadLevel("SubCartaDorm1");
            }
            if (gc.controlScenes == 58)
            {

                Application.LoadLevel("SubCartaDorm2");
            }
        }
	}
	
	/// <summary>
	/// Opens a fixed page through Application.OpenURL.
	/// </summary>
	void Facebook()
    {
		
		Application.OpenURL ("https://www.facebook.com/ExampleGameStudio/");
	}

	void Twitter()
    {
		
		Application.OpenURL ("https://twitter.com/examplegamestudio");
	}


}
