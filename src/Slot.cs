/*
 * One bag slot: clicking toggles its use button, and using consumes one of the held item. An axe
 * turns on the player's axe animation flag and axe button. Medicine heals 50, hides the low-health
 * warning above 50 and updates the health bar. Other items do nothing when used.
 */
using UnityEngine;
using UnityEngine.UI;

public class Slot : MonoBehaviour
{
    public Item slotItem;
    public Image slotImage;
    public Text slotNum;
    public bool isOpen;
    public GameObject UseBtn;
    public Item Axe;
    public Item Medicine;
    public PlayerController ray;
    public InventoryManager inventoryManager;
    // Start is called before the first frame update
    void Start()
    {
        // Finds the player through an object named ray and the manager through MainCanvas.
        ray = GameObject.Find("ray").GetComponent<PlayerController>();
        inventoryManager = GameObject.Find("MainCanvas").GetComponent<InventoryManager>();
    }

    public void ItemOnClicked() {
        isOpen = !isOpen;
        UseBtn.SetActive(isOpen);
    }
    public void UseBtnOnClicked() {
        if(slotItem == Axe) {
            slotItem.itemHeld--;
            // InventoryUpdate destroys every slot, this one included, drops the item if its count
            // hit zero, and builds new slots.
            inventoryManager.InventoryUpdate();
            ray.animator.SetBool("havingAxe", true);
            ray.AxeBtn.SetActive(true);
        }else if(slotItem == Medicine) {
            slotItem.itemHeld--;
            inventoryManager.InventoryUpdate();
            // No cap is applied here, so 80 health becomes 130.
            ray.currentHealth += 50;
            ray.HealAudio.Play();
            if(ray.currentHealth > 50) {
                ray.LowBloodInfo.SetActive(false);
            }
            ray.blood.SetHealth(ray.currentHealth);
        }
    }
}
