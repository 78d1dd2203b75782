/*
 * Asset that holds the player's money and the list of items shown in the bag.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(fileName = "New Item", menuName = "Inventory/New Inventory")]
public class Inventory : ScriptableObject
{
    public int Money;
    public List<Item> itemList = new List<Item>();
}
