/*
 * Lets the player gather an item by pressing E while the Ray-tagged object is inside this trigger.
 * Each press adds one to the shared Item asset, lists the item in the inventory if it is absent,
 * and refreshes the UI. The flags then decide whether the object stays, is destroyed, or hides and
 * reactivates after delayTime seconds.
 */
using UnityEngine;

public class Harvest : MonoBehaviour
{
    private InventoryManager inventoryManager;
    public Item thisItem;
    public Inventory playerInventory;
    public GameObject HarvestBox;
    [SerializeField] private float delayTime;
    [SerializeField] private GameObject harvestPopup;

    public bool EternalObject = false;
    public bool DestroyObjectWhenGain = false;
    private bool rayInside;

    private void Awake() {
        inventoryManager = GameObject.Find("MainCanvas").GetComponent<InventoryManager>();
    }
    private void Update() {
        if(rayInside && Input.GetKeyDown("e")) {
            if (gameObject.CompareTag("HarvestBox")) {
                Debug.Log("Yes, this is a box");
            }

            ShowGainRes();
            AddNewItem();
            inventoryManager.InventoryUpdate();
            
            // EternalObject takes priority over DestroyObjectWhenGain when both are set.
            if (EternalObject) {
                ;
            }
            else if(DestroyObjectWhenGain) {
                Destroy(gameObject);
            }else {
                // rayInside is cleared so that the reactivated object waits for a fresh trigger
                // entry before another harvest.
                rayInside = false;
                gameObject.SetActive(false);
                // respawn is called by name after delayTime seconds to reactivate the object.
                Invoke("respawn",delayTime);
            }
        }
    }
    private void OnTriggerEnter2D(Collider2D other) {
        if (other.gameObject.CompareTag("Ray")) rayInside = true;
    }
    private void OnTriggerExit2D(Collider2D other) {
        if (other.gameObject.CompareTag("Ray")) rayInside = false;
    }
    /// <summary>
    /// Counts live on the Item asset, so every harvester of the same item adds to one shared total.
    /// </summary>
    public void AddNewItem() {
        if (!playerInventory.itemList.Contains(thisItem)) {
            playerInventory.itemList.Add(thisItem);
            thisItem.itemHeld += 1;
        }else {
            thisItem.itemHeld += 1;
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
