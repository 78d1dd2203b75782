/*
 * Asset for one item type; itemHeld is the player's count, shared by every script that holds this
 * asset.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "New Item", menuName = "Inventory/New Item")]
public class Item : ScriptableObject
{
    public string itemName;
    public Sprite itemImage;
    public int itemHeld;
    public GameObject itemDeletePopup;
    public bool Usable;
}
