/*
 * Runs a storage locker with ten fixed item slots. Each parameterless Take and Store method,
 * suited to UI button events, passes one Item and its count label to pressTake or pressStore. The
 * locker's own stock is not kept in a field: it lives as digits in each TextMeshPro label, and
 * every move parses and rewrites that label. Taking moves one unit from the label into the
 * player's bag and the Item's itemHeld, and storing does the reverse. Both refresh the
 * InventoryManager found on MainCanvas and play a success or error sound.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using TMPro;

public class LockerScript : MonoBehaviour
{
    public AudioSource errorSound;
    public AudioSource successSound;
    private InventoryManager inventoryManager;
    
    public Inventory mybag;

    public Item stone;
    public Item wood;
    public Item metal;
    public Item water;
    public Item catfood;
    public Item meat;
    public Item anesthesia;
    public Item dogfood;
    public Item carrot;
    public Item medicine;

    public TextMeshProUGUI stoneText;
    public TextMeshProUGUI woodText;
    public TextMeshProUGUI metalText;
    public TextMeshProUGUI waterText;
    public TextMeshProUGUI catfoodText;
    public TextMeshProUGUI meatText;
    public TextMeshProUGUI anesthesiaText;
    public TextMeshProUGUI dogfoodText;
    public TextMeshProUGUI carrotText;
    public TextMeshProUGUI medicineText;


    private void Start()
    {
        // Looked up by object name at Start, so a GameObject named MainCanvas carrying an
        // InventoryManager must exist in the scene before any button is pressed.
        inventoryManager = GameObject.Find("MainCanvas").GetComponent<InventoryManager>();
    }

    public void TakeStone()
    {
        pressTake(stone, stoneText);
    }
    public void TakeWood()
    {
        pressTake(wood, woodText);
    }
    public void TakeMetal()
    {
        pressTake(metal, metalText);
    }
    public void TakeWater()
    {
        pressTake(water, waterText);
    }

    public void TakeCatfood()
    {
        pressTake(catfood, catfoodText);
    }
    public void TakeMeat()
    {
        pressTake(meat, meatText);
    }
    public void TakeAnesthesia()
    {
        pressTake(anesthesia, anesthesiaText);
    }

    public void TakeDogfood()
    {
        pressTake(dogfood, dogfoodText);
    }
    public void TakeCarrot()
    {
        pressTake(carrot, carrotText);
    }
    public void TakeMedicine()
    {
        pressTake(medicine, medicineText);
    }

    public void StoreStone()
    {
        pressStore(stone, stoneText);
    }
    public void StoreWood()
    {
        pressStore(wood, woodText);
    }
    public void StoreMetal()
    {
        pressStore(metal, metalText);
    }
    public void StoreWater()
    {
        pressStore(water, waterText);
    }

    public void StoreCatfood()
    {
        pressStore(catfood, catfoodText);
    }
    public void StoreMeat()
    {
        pressStore(meat, meatText);
    }
    public void StoreAnesthesia()
    {
        pressStore(anesthesia, anesthesiaText);
    }

    public void StoreDogfood()
    {
        pressStore(dogfood, dogfoodText);
    }
    public void StoreCarrot()
    {
        pressStore(carrot, carrotText);
    }
    public void StoreMedicine()
    {
        pressStore(medicine, medicineText);
    }

    /// <summary>
    /// The label must hold integer text, since int.Parse throws on anything else, including an
    /// empty label. Example: label "3" and itemHeld 0 become label "2" and itemHeld 1, and the Item
    /// joins itemList if it was absent.
    /// </summary>
    public void pressTake(Item item, TextMeshProUGUI itemText)
    {
        if (int.Parse(itemText.text) >= 1)
        {
            // The Contains check keeps each Item in the bag list only once; the amount lives in
            // itemHeld.
            if (!mybag.itemList.Contains(item))
            {
                mybag.itemList.Add(item);
            }
            itemText.text = (int.Parse(itemText.text) - 1).ToString();
            item.itemHeld++;
            inventoryManager.InventoryUpdate();
            successSound.Play();
        }
        else
        {
            errorSound.Play();
        }
    }

    public void pressStore(Item item, TextMeshProUGUI itemText)
    {
        // Only itemHeld is checked, not bag membership; the Item stays in itemList even when its
        // count reaches zero here.
        if (item.itemHeld >= 1)
        {
            item.itemHeld--;
            itemText.text = (int.Parse(itemText.text) + 1).ToString();
            successSound.Play();
            inventoryManager.InventoryUpdate();
        }
        else
        {
            errorSound.Play();
        }
    }

}
