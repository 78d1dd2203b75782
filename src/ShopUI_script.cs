/*
 * Buys and sells eleven item kinds for the player's Money. Each public button handler passes one
 * Item and a fixed price to buy or sell. Those two adjust Money, the Item's itemHeld count and the
 * inventory's itemList together, and show a two-second message on failure. They then refresh the
 * InventoryManager found on MainCanvas.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopUI_script : MonoBehaviour
{
    private InventoryManager inventoryManager;

    public GameObject ShopUI;
    public Messages messages;

    public Item carrot;
    public Item dogfood;
    public Item catfood;
    public Item meat;
    public Item anesthesia;

    public Item Stone;
    public Item Wood;
    public Item Water;
    public Item Metal;
    public Item Axe;
    public Item Medicine;

    /// <summary>
    /// Prices are private fields, so they are fixed here and not editable in the Inspector. Most
    /// sell prices are half the buy price; for example, a carrot buys for 20 and sells for 10.
    /// </summary>
    private int carrotCost = 20;
    private int dogfoodCost = 40;
    private int catfoodCost = 40;
    private int meatCost = 50;
    private int anesthesiaCost = 200;

    private int carrotSell = 10;
    private int dogfoodSell = 20;
    private int catfoodSell = 20;
    private int meatSell = 25;
    private int anesthesiaSell = 100;

    private int stoneCost = 2;
    private int woodCost = 10;
    private int waterCost = 1;
    private int metalCost = 30;
    private int axeCost = 200;
    private int medicineCost = 200;

    private int stoneSell = 1;
    private int woodSell = 5;
    private int metalSell = 15;
    private int axeSell = 100;
    private int medicineSell = 100;
    private int waterSell;



    public Inventory playerInventory;

    /// <summary>
    /// The manager is looked up in Awake, so the reference is set before any button can call buy or
    /// sell.
    /// </summary>
    void Awake()
    {
        inventoryManager = GameObject.Find("MainCanvas").GetComponent<InventoryManager>();
    }
    
    public void closeShop()
    {
        ShopUI.SetActive(false);
    }

    public void buyCarrot()
    {
        buy(carrot, carrotCost);
    }
    public void sellCarrot()
    {
        sell(carrot, carrotSell);
    }
    
    public void buyDogFood()
    {
        buy(dogfood, dogfoodCost);
    }
    public void sellDogFood()
    {
        sell(dogfood, dogfoodSell);
    }
   
    public void buyCatFood()
    {
        buy(catfood, catfoodCost);
    }
    public void sellCatFood()
    {
        sell(catfood, catfoodSell);
    }
    
    public void buyMeat()
    {
        buy(meat, meatCost);
    }
    public void sellMeat()
    {
        sell(meat, meatSell);
    }
    
    public void buyAnesthesia()
    {
        buy(anesthesia, anesthesiaCost);
    }
    public void sellAnesthesia()
    {
        sell(anesthesia, anesthesiaSell);
    }

    public void buyStone()
    {
        buy(Stone, stoneCost);
    }
    public void sellStone()
    {
        sell(Stone, stoneSell);
    }

    public void buyWood()
    {
        buy(Wood, woodCost);
    }
    public void sellWood()
    {
        sell(Wood, woodSell);
    }

    public void buyWater()
    {
        buy(Water, waterCost);
    }
    public void sellWater()
    {
        sell(Water, waterSell);
    }

    public void buyMetal()
    {
        buy(Metal, metalCost);
    }
    public void sellMetal()
    {
        sell(Metal, metalSell);
    }

    public void buyAxe()
    {
        buy(Axe, axeCost);
    }
    public void sellAxe()
    {
        sell(Axe, axeSell);
    }

    public void buyMedicine()
    {
        buy(Medicine, medicineCost);
    }
    public void sellMedicine()
    {
        sell(Medicine, medicineSell);
    }

    /// <summary>
    /// Money must cover the full cost, and an equal amount is enough. Example: Money 30 and a
    /// carrot cost of 20 leave 10, and a second carrot then fails with a message. The first unit
    /// also adds the Item to itemList, so the list holds each Item once.
    /// </summary>
    private void buy(Item thisItem, int cost)
    {
        if(playerInventory.Money >= cost)
        {
            if (!playerInventory.itemList.Contains(thisItem))
            {
                playerInventory.Money -= cost;
                playerInventory.itemList.Add(thisItem); 
                thisItem.itemHeld += 1;
            }
            else
            {
                playerInventory.Money -= cost;
                thisItem.itemHeld += 1;
            }
        }
        else
        {
            messages.SetText("You do not have enough money");
        }

        // Runs on success and failure alike, so the display is redrawn after every press.
        inventoryManager.InventoryUpdate();
    }

    private void sell(Item thisItem, int sell)
    {
        if (playerInventory.itemList.Contains(thisItem) && thisItem.itemHeld >= 1)
        {
            // Selling the last unit also drops the Item from itemList. This is checked before the
            // decrement: itemHeld 1 removes the Item, then becomes 0.
            if (thisItem.itemHeld == 1)
            {
                playerInventory.itemList.Remove(thisItem);
            }
            playerInventory.Money += sell;
            thisItem.itemHeld -= 1;
        }
        else
        {
            messages.SetText("You do not have enough " + thisItem.itemName);
        }
        inventoryManager.InventoryUpdate();
    }

}
