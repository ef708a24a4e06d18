/*
 * Hides the inventory sprites and disables its button colliders in scenes where the inventory
 * should not be usable, and turns them back on elsewhere. Start handles the scene named Menu, and
 * OnLevelWasLoaded checks each newly loaded scene's build index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NoInventory : MonoBehaviour
{
    public SpriteRenderer inventario;
    public GameObject nextItem;
    public SpriteRenderer inventarioItem;
    public SpriteRenderer resplandor;
    public GameObject Menu;


    private void Start()
    {
        // Covers the scene already open when this object starts, because Unity does not report the
        // first scene through OnLevelWasLoaded.
        if (Application.loadedLevelName == "Menu")
        {
            inventario.enabled = false;
            // Disabling the colliders as well as the renderers keeps taps from reaching the hidden
            // next-item, menu and glow buttons.
            nextItem.GetComponent<Collider2D>().enabled = false;
            inventarioItem.enabled = false;
            Menu.GetComponent<Collider2D>().enabled = false;
            resplandor.enabled = false;
            resplandor.GetComponent<Collider2D>().enabled = false;
        }


    }
    /// <summary>
    /// Runs after each later scene load with that scene's build-settings index. Every hiding branch
    /// turns off the same renderers and colliders.
    /// </summary>
    private void OnLevelWasLoaded(int level)
    {

        // Build indices 0, 2 through 8, and 53 to 55 all hide the inventory; any other index,
        // including 1, shows it again.
        if (level == 0)
        {
            inventario.enabled = false;
            nextItem.GetComponent<Collider2D>().enabled = false;
            inventarioItem.enabled = false;
            Menu.GetComponent<Collider2D>().enabled = false;
            resplandor.enabled = false;
            resplandor.GetComponent<Collider2D>().enabled = false;
        }
        else if (level == 8)
        {
            inventario.enabled = false;
            nextItem.GetComponent<Collider2D>().enabled = false;
            inventarioItem.enabled = false;
            Menu.GetComponent<Collider2D>().enabled = false;
            resplandor.enabled = false;
            resplandor.GetComponent<Collider2D>().enabled = false;
        }
        else if (level == 7)
        {
            inventario.enabled = false;
            nextItem.GetComponent<Collider2D>().enabled = false;
            inventarioItem.enabled = false;
            Menu.GetComponent<Collider2D>().enabled = false;
            resplandor.enabled = false;
            resplandor.GetComponent<Collider2D>().enabled = false;
        }
        else if (level == 3)
        {
            inventario.enabled = false;
            nextItem.GetComponent<Collider2D>().enabled = false;
            inventarioItem.enabled = false;
            Menu.GetComponent<Collider2D>().enabled = false;
            resplandor.enabled = false;
            resplandor.GetComponent<Collider2D>().enabled = false;


        }
        else if (level == 2)
        {
            inventario.enabled = false;
            nextItem.GetComponent<Collider2D>().enabled = false;
            inventarioItem.enabled = false;
            Menu.GetComponent<Collider2D>().enabled = false;
            resplandor.enabled = false;
            resplandor.GetComponent<Collider2D>().enabled = false;
        }
        else if (level == 4)
        {
            inventario.enabled = false;
            nextItem.GetComponent<Collider2D>().enabled = false;
            inventarioItem.enabled = false;
            Menu.GetComponent<Collider2D>().enabled = false;
            resplandor.enabled = false;
            resplandor.GetComponent<Collider2D>().enabled = false;
        }
        else if (level == 5)
        {
            inventario.enabled = false;
            nextItem.GetComponent<Collider2D>().enabled = false;
            inventarioItem.enabled = false;
            Menu.GetComponent<Collider2D>().enabled = false;
            resplandor.enabled = false;
            resplandor.GetComponent<Collider2D>().enabled = false;
        }
        else if (level == 6)
        {
            inventario.enabled = false;
            nextItem.GetComponent<Collider2D>().enabled = false;
            inventarioItem.enabled = false;
            Menu.GetComponent<Collider2D>().enabled = false;
            resplandor.enabled = false;
            resplandor.GetComponent<Collider2D>().enabled = false;
        }
        else if (level == 53)
        {
            // These are build-settings positions, so reordering scenes in the build changes which
            // scenes hide the inventory.
            inventario.enabled = false;
            nextItem.GetComponent<Collider2D>().enabled = false;
            inventarioItem.enabled = false;
            Menu.GetComponent<Collider2D>().enabled = false;
            resplandor.enabled = false;
            resplandor.GetComponent<Collider2D>().enabled = false;
        }
        else if (level == 54)
        {
            inventario.enabled = false;
            nextItem.GetComponent<Collider2D>().enabled = false;
            inventarioItem.enabled = false;
            Menu.GetComponent<Collider2D>().enabled = false;
            resplandor.enabled = false;
            resplandor.GetComponent<Collider2D>().enabled = false;
        }
        else if (level == 55)
        {
            inventario.enabled = false;
            nextItem.GetComponent<Collider2D>().enabled = false;
            inventarioItem.enabled = false;
            Menu.GetComponent<Collider2D>().enabled = false;
            resplandor.enabled = false;
            resplandor.GetComponent<Collider2D>().enabled = false;
        }
        else
        {
            // Restores the inventory frame, the item display and the colliders of the next-item
            // and menu buttons.
            inventario.enabled = true;
            nextItem.GetComponent<Collider2D>().enabled = true;
            inventarioItem.enabled = true;
            Menu.GetComponent<Collider2D>().enabled = true;
            // Only the glow's collider is re-enabled here. Its renderer keeps whatever state it
            // had, so the glow stays invisible until other code enables it.
            resplandor.GetComponent<Collider2D>().enabled = true;
        }
    }

}
