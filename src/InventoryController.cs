/*
 * Keeps an inventory of item sprites that survives scene loads, lets the player cycle through
 * them, and toggles a highlight that shows the selected item's localized name. AddItems matches a
 * picked-up object by its GameObject name, appends the matching sprite from Resources, selects it
 * and writes the list, selection and count through ES2. Awake reloads those three values. Every
 * frame, Update finds the text label and its backdrop if needed, draws items[CurrentSelected], and
 * shows or clears the translated name according to activateHighLight. GoToMenu saves both game and
 * inventory before switching to the Menu scene.
 */
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using TMPro;
using I2.Loc;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class InventoryController : MonoBehaviour {

    /// <summary>
    /// Sprites in display order; each pick-up appends to the end. The whole list is replaced by
    /// LoadInventory when a saved list exists.
    /// </summary>
    public List<Sprite> items = new List<Sprite>();
    /// <summary>
    /// Index into items, read every frame by ShowCurrentItem and ShowTexts, so it must stay below
    /// items.Count.
    /// </summary>
    public int CurrentSelected=0;
    public SpriteRenderer CurrentItem;
    public SpriteRenderer Resplandor;
    /// <summary>
    /// Count of picked-up items. ActivateObject and SelectObject treat zero as an empty inventory,
    /// and AddItems uses it as the index of the newly added sprite.
    /// </summary>
    public int itemsEncontrados = 0;
    public bool activateHighLight = false;

    private TextMeshPro texts;
    private SpriteRenderer fondotexto;
    public tk2dCameraAnchor anchor;
    private GameController gc;
    static InventoryController instance;
    private int LastCurrentSelected;
    /// <summary>
    /// Lazy accessor. If Awake has not yet set instance, it searches the scene for the component
    /// and marks it to persist across loads; it relies on one existing.
    /// </summary>
    public static InventoryController _instance {
        get {
            if (instance == null) {
                instance = FindObjectOfType<InventoryController>();
                DontDestroyOnLoad(instance.gameObject);
            }
            return instance;
        }
    }
    private void Awake()
    {
        
        // The first controller to wake becomes the shared instance and persists, and a later copy
        // arriving with another scene is destroyed. Destroy takes effect at the end of the frame,
        // so the rest of Awake still runs for that copy.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
           
        }
        else if(this != instance)
        {

            Destroy(gameObject);
        }

        if (gc == null)
        {

            // Looks up the scene object named exactly "GameController"; GoToMenu uses it to save
            // game state.
            gc = GameObject.Find("GameController").GetComponent<GameController>();
        }
        anchor = GetComponent<tk2dCameraAnchor>();
        // Binds the anchor to the camera tagged MainCamera when none was assigned, keeping the
        // inventory pinned to the screen.
        if (anchor.AnchorCamera == null)
        {
            anchor.AnchorCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
        }
        // Restores saved items, selection and count before the first Update indexes into items.
        LoadInventory();


    }
    void Update () {
        // The label and backdrop are found by name and tag here rather than in Awake, and the
        // lookup repeats each frame while either is missing.
        if (texts == null)
        {
            texts = GameObject.Find("TextosiTem").GetComponent<TextMeshPro>();
        }
        if (fondotexto == null)
        {
            fondotexto = GameObject.FindGameObjectWithTag("fondo").GetComponent<SpriteRenderer>();
        }
        ShowCurrentItem();
        ShowTexts();
        
	}

    private void ShowCurrentItem()
    {
        CurrentItem.sprite = items[CurrentSelected];
        
    }
    public void SelectObject()
    {
        this.GetComponent<AudioSource>().Play();
        // Steps forward and wraps at the end. Example: with 3 sprites, 2 found and CurrentSelected
        // 2, it wraps to 1 and skips index 0. Index 0 is reached only when nothing has been found
        // or items[1] fails Unity's object test (null or destroyed).
        if (CurrentSelected < (items.Count - 1))
        {
            CurrentSelected++;
        }
        else if (itemsEncontrados != 0 && items[1])
        {
            CurrentSelected = 1;
        }
        else
        {
            CurrentSelected = 0;
        }
    }

    public void ActivateObject()
    {
        // With an empty inventory the highlight cannot be switched on. Otherwise the flag flips,
        // the glow renderer follows it, and ShowTexts shows or hides the name from the same flag.
        if (itemsEncontrados != 0)
        {
            activateHighLight = !activateHighLight;

            if (activateHighLight == true)
            {
                Resplandor.enabled = true;
            }
            else
            {
                Resplandor.enabled = false;
            }
        }

    }

    /// <summary>
    /// Each recognised name adds one sprite loaded from Resources, and a name that matches none
    /// leaves the inventory untouched; nothing stops the same name being added twice. Setting
    /// CurrentSelected to the new itemsEncontrados lands on the new sprite only while items.Count
    /// equals itemsEncontrados + 1. For example, one starting entry plus two finds puts the third
    /// sprite at index 2.
    /// </summary>
    public void AddItems(GameObject item)
    {
        if (item.name == "Llave")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Llave_entrada_mansion_inventario"));
            CurrentSelected = itemsEncontrados;
            // Saving after every pick-up keeps the stored list, selection and count in step.
            SaveInventory();
        }
        if (item.name == "palanca-inventario")
        {
            
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("palanca-inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "llavecocina")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Llave_cocina_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "aguja")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Aguja_gramofono"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "llavepiano")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Llave_piano_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "Woods")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("woods_inventory"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }

        if (item.name == "pata")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Pata_cabra_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "Lupa")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Lupa_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "Cizalla")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Cizalla_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "medallon")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Medallion_rojo_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "Martillo")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("martillo_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "Llavedorm1")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Llave_habitacion_exclavos_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "medallonverde")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Medallon_verde_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "pomo")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Pomo_puerta_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "fichas")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("fichas_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "medallonazul")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Medallon_azul_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "medallonamarillo")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Medallon_amarillo_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "ganzua")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Ganzua_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "Papel")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("trozo_carta_1_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "alicates")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Alicates_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "pesa")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Pesa_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "manivela")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("manivela_aseo_esclavos_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "llaveherramientas")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("llave_caja_herramientas_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "navaja")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("Navaja_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "papel2")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("trozo_carta_2_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
        if (item.name == "descocido")
        {
            itemsEncontrados++;
            items.Add(Resources.Load<Sprite>("trozo_carta_3_inventario"));
            CurrentSelected = itemsEncontrados;
            SaveInventory();
        }
    }
    void ShowTexts()
    {
        if (activateHighLight == true)
        {
            fondotexto.enabled = true;
            // The selected sprite's asset name is used as the localization term, so each inventory
            // sprite needs a term with the same name.
            texts.text = LocalizationManager.GetTermTranslation(items[CurrentSelected].name);
        }
        else
        {

            fondotexto.enabled = false;
            texts.text = string.Empty;
        }
    }

    void GoToMenu()
    {
        // Both saves run before the scene change so the menu and any later load see current state.
        // The highlight is then toggled off so the glow and name panel are hidden in the menu.
        gc.SaveGameStatus();
        SaveInventory();
        if (activateHighLight)
        {
            ActivateObject();
        }
        SceneManager.LoadScene("Menu");
        
    }
    public void SaveInventory()
    {
        // These three keys must match those read in LoadInventory.
        ES2.Save(items, "inventario");
        ES2.Save(CurrentSelected, "current");
        ES2.Save(itemsEncontrados, "encontrados");
        Debug.Log("Guardardo inventario");

    }
    public void LoadInventory()
    {
        // Each key is loaded independently, and a missing key keeps the current value. A fresh
        // game therefore uses the list set in the Inspector and CurrentSelected 0.
        if (ES2.Exists("inventario") == true)
        {
            items = ES2.LoadList<Sprite>("inventario");

        }
        if (ES2.Exists("current") == true)
        {
            CurrentSelected = ES2.Load<int>("current");
        }
        if (ES2.Exists("encontrados") == true)
        {
            itemsEncontrados = ES2.Load<int>("encontrados");
        }
    }
}
