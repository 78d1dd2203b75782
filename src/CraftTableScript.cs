/*
 * Crafting table UI. OpenTable toggles the panel. Each craft button checks that the player's
 * inventory holds enough of every ingredient, subtracts the ingredients, adds one crafted item and
 * plays the success or error sound. Counts live on the shared Item objects (itemHeld), and
 * InventoryManager redraws after each change.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class CraftTableScript : MonoBehaviour
{
    private InventoryManager inventoryManager;
    public GameObject tableCanvas;
    public AudioSource errorSound;
    public AudioSource successSound;
    private bool isOpen;


    public Inventory playerInventory;
    public Item Axe;
    public Item Medicine;
    public Item Stone;
    public Item Gold;
    public Item Wood;
    public Item Meat;
    public Item Water;

    /// <summary>
    /// Set the first time an axe is crafted and never cleared here.
    /// </summary>
    public bool MissionComplete;

    void Awake()
    {
        inventoryManager = GameObject.Find("MainCanvas").GetComponent<InventoryManager>();   
    }
    
    public void OpenTable()
    {
        isOpen = !isOpen;
        tableCanvas.SetActive(isOpen);
    }

    public void CraftAxe()
    {
        // All requirements are checked before any are spent, so a failed craft takes nothing: 10
        // stone with 0 gold leaves the stone untouched.
        if (CraftRequire(Stone, 10) && CraftRequire(Gold, 1))
        {
            CraftRequireAndUse(Stone, 10);
            CraftRequireAndUse(Gold, 1);

            Craft(Axe);
            successSound.Play();

            MissionComplete = true;
        }
        else
        {
            errorSound.Play();
        }
    }

    public void CraftMedicine()
    {
        if (CraftRequire(Meat, 5) && CraftRequire(Wood, 1) && CraftRequire(Water, 1))
        {
            CraftRequireAndUse(Meat, 5);
            CraftRequireAndUse(Wood, 1);
            CraftRequireAndUse(Water, 1);
            Craft(Medicine);
            successSound.Play();
        }
        else
        {
            errorSound.Play();
        }
    }
    
    private void Craft(Item thisItem)
    {
        // An item joins itemList only once; later crafts just raise its itemHeld.
        if (!playerInventory.itemList.Contains(thisItem))
        {
            playerInventory.itemList.Add(thisItem);
            thisItem.itemHeld += 1;
        }
        else
        {
            thisItem.itemHeld += 1;
        }
        
        inventoryManager.InventoryUpdate();
    }

    private void CraftRequireAndUse(Item require, int number)
    {
        // No floor check here; callers pass CraftRequire first so itemHeld cannot drop below zero.
        require.itemHeld -= number;
        inventoryManager.InventoryUpdate();
    }

    private bool CraftRequire(Item require, int number)
    {
        // Both conditions are needed: an item with enough itemHeld that is absent from itemList
        // still fails.
        if (playerInventory.itemList.Contains(require) && require.itemHeld >= number)
        {
            return true;
        }

        return false;
    }
}
