/*
 * Keeps the bag UI in step with the Inventory asset. Other scripts call InventoryUpdate, which
 * refreshes the money labels, removes items with zero or fewer held from the list, then destroys
 * every slot and creates one per remaining item.
 */
using TMPro;
using UnityEngine;

public class InventoryManager : MonoBehaviour
{
    /// <summary>
    /// All static methods work through this field, which Awake sets; a manager that wakes while
    /// another lives destroys itself.
    /// </summary>
    static InventoryManager instance;
    public Inventory myBag;
    public GameObject slotGrid;
    public Slot slotPrefab;
    public TextMeshProUGUI moneyAmount;
    public TextMeshProUGUI shopMoneyAmountPet;
    public TextMeshProUGUI shopMoneyAmountRes;

    private void Awake() {
        if (instance != null) {
            // Destroy(this) removes only this component and leaves its GameObject in place.
            Destroy(this);
            return;
        }
        instance = this;
        // The kept manager's Awake resets the bag asset to 200 money and discards any earlier amount.
        InitialMoney();
        InventoryUpdate();
    }
    /// <summary>
    /// Refreshing on enable redraws the slots whenever this object is shown again.
    /// </summary>
    void OnEnable() {
        InventoryUpdate();
    }
    public static void CreateNewItem(Item item) {
        Slot newItem = Instantiate(instance.slotPrefab, instance.slotGrid.transform.position,Quaternion.identity);
        // Passing false for worldPositionStays lets the grid's layout place the slot.
        newItem.gameObject.transform.SetParent(instance.slotGrid.transform,false);
        newItem.gameObject.name = item.itemName + "InBag";

        newItem.slotItem = item;
        newItem.slotImage.sprite = item.itemImage;
        // The count is copied as text when the slot is made, so a later change shows only after
        // another refresh.
        newItem.slotNum.text = item.itemHeld.ToString();
        // Only items flagged Usable get a clickable button.
        if (item.Usable) {
            newItem.GetComponent<UnityEngine.UI.Button>().enabled = true;
        }else {
            newItem.GetComponent<UnityEngine.UI.Button>().enabled = false;
        }
    }
    public static void RefreshItem() {
        for (int i = 0; i < instance.slotGrid.transform.childCount;i++) {
            if (instance.slotGrid.transform.childCount == 0) {
                break;
            }
            // Destroy takes effect at the end of the frame, so the child count stays the same and
            // the index walk reaches every slot.
            Destroy(instance.slotGrid.transform.GetChild(i).gameObject);
        }
        for (int i=0; i<instance.myBag.itemList.Count;i++) {
            CreateNewItem(instance.myBag.itemList[i]);
            
        }
    }
    public static void EmptyObject() {
        for (int i = 0; i < instance.slotGrid.transform.childCount; i++) {
            // Compares the displayed text, so this depends on the label matching itemHeld.
            if (instance.slotGrid.transform.GetChild(i).GetComponent<Slot>().slotNum.text == "0") {
                Destroy(instance.slotGrid.transform.GetChild(i).gameObject);
            }
        }
    }
    public static void EmptyObjectInBag() {
        for (int i = 0; i < instance.myBag.itemList.Count; i++) {
            if (instance.myBag.itemList[i].itemHeld <= 0) {
                instance.myBag.itemList.Remove(instance.myBag.itemList[i]);
                // After a removal the method restarts from the start, so shifted indices cannot
                // skip an item; counts 0, 0, 5 lose both zeros.
                EmptyObjectInBag();
            }
        }
    }
    public void InitialMoney() {
        myBag.Money = 200;
        MoneyUpdate();
    }
    public void MoneyUpdate() {
        moneyAmount.text = myBag.Money.ToString();
        shopMoneyAmountPet.text = myBag.Money.ToString();
        shopMoneyAmountRes.text = myBag.Money.ToString();
    }
    public void InventoryUpdate() {
        MoneyUpdate();
        EmptyObjectInBag();
        RefreshItem();
    }
}
