/*
 * A tree that falls after three axe hits. The third hit hides it, shows the popup, adds ten of its
 * item to the shared asset and inventory, refreshes the UI and schedules its return after
 * delayTime seconds.
 */
using UnityEngine;

public class Trees : MonoBehaviour
{
    public int Health = 3;
    private InventoryManager inventoryManager;
    public Item thisItem;
    public Inventory playerInventory;
    [SerializeField] private float delayTime;
    [SerializeField] private GameObject harvestPopup;

    private void Start() {
        inventoryManager = GameObject.Find("MainCanvas").GetComponent<InventoryManager>();
    }

    public void AxeOnTree() {
        Health--;
        if(Health == 0) {
            gameObject.SetActive(false);
            ShowGainRes();
            AddNewItem();
            inventoryManager.InventoryUpdate();

            Invoke("respawn",delayTime);
            // Health is reset right after hiding, so the returned tree again needs three hits.
            Health = 3;
        }
    }
    /// <summary>
    /// Adds 10 per felled tree and lists the item first only if it is absent.
    /// </summary>
    public void AddNewItem() {
        if (!playerInventory.itemList.Contains(thisItem)) {
            playerInventory.itemList.Add(thisItem);
            thisItem.itemHeld += 10;
        }else {
            thisItem.itemHeld += 10;
        }
    }
    void respawn() {
        gameObject.SetActive(true);
    }
    void ShowGainRes() {
        if (harvestPopup) {
            Instantiate(harvestPopup, transform.position, Quaternion.identity);
        }
    }
}
