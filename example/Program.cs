/*
 * Drives one scripted session. BuildScene creates the objects, wires the scripts' fields and
 * activates them. Main then walks the player right on the Horizontal axis, presses E three times
 * and T once, and clicks five shop buttons, running one World.Frame after each input. After each
 * step Print writes a table row from the shared static fields. BuildScene must run before any
 * Print, because it sets those fields.
 */
using System;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Plays the host's part: builds one scene from the game's scripts on the engine stand-in, then runs
/// frames with a short scripted input and prints what the scripts made of it.
/// </summary>
public static class Program
{
    private const float FrameTime = 0.1f;
    private static Inventory bag;
    private static InventoryManager inventory;
    private static Messages messages;
    private static PlayerController ray;

    public static void Main()
    {
        World.Clear("SampleScene");
        BuildScene(out ShopUI_script shop);
        Print("scene built", $"ray at {ray.transform.position}");

        Input.SetAxis("Horizontal", 1);
        int frames = 0;
        // Ray starts at x -3 with a 1x1 box, and the pile's trigger box spans -0.5 to 0.5 around
        // the origin. At x -0.5 ray's box spans -1 to 0, so the loop stops with ray inside the
        // trigger.
        while (ray.transform.position.x < -0.5f)
        {
            World.Frame(FrameTime);
            frames++;
        }
        // The axis goes back to 0 and one more frame runs, so the scripts see no input before the
        // position is printed.
        Input.SetAxis("Horizontal", 0);
        World.Frame(FrameTime);
        Print("walk right into the stones", $"{frames} frames, ray at {ray.transform.position}");

        for (int i = 1; i <= 3; i++)
        {
            Input.Press(KeyCode.E);
            World.Frame(FrameTime);
            Print("press E", $"harvest {i}");
        }

        Input.Press(KeyCode.T);
        World.Frame(FrameTime);
        Print("press T", "shop " + (shop.ShopUI.activeSelf ? "open" : "closed"));

        // Money and bag carry over from click to click, so each row shows its click on top of the
        // ones before.
        Click(shop, "Buy Stone", shop.buyStone);
        Click(shop, "Sell Stone", shop.sellStone);
        Click(shop, "Sell Wood", shop.sellWood);
        Click(shop, "Buy Axe", shop.buyAxe);
        Click(shop, "Close", shop.closeShop);
    }

    /// <summary>
    /// A shop button, wired as in the scene, clicked once; then a frame runs.
    /// </summary>
    private static void Click(ShopUI_script shop, string label, Action onClick)
    {
        Button button = new GameObject(label).AddComponent<Button>();
        button.transform.SetParent(shop.ShopUI.transform, false);
        button.onClick.AddListener(onClick);
        button.onClick.Invoke();
        World.Frame(FrameTime);
        Print("click " + label, "shop " + (shop.ShopUI.activeSelf ? "open" : "closed"));
    }

    private static void Print(string step, string detail)
    {
        // Each item prints as itemName then itemHeld, for example "Stone x3"; an empty list prints
        // "empty".
        string items = bag.itemList.Count == 0 ? "empty" : string.Join(", ", bag.itemList.Select(item => $"{item.itemName} x{item.itemHeld}"));
        // The text shows only while the Messages object is itself active; otherwise a dash.
        string message = messages.gameObject.activeSelf ? messages.GetComponent<TextMeshProUGUI>().text : "-";
        // Negative widths left-align and pad the columns to 28, 44, 12 and 4 characters; a longer
        // value pushes the later columns right.
        Console.WriteLine($"{step,-28}| {detail,-44}| bag: {items,-12}| money {inventory.moneyAmount.text,-4}| message: {message}");
    }

    private static GameObject Inactive(string name, Transform parent = null)
    {
        GameObject go = new GameObject(name);
        // Only roots start inactive, because AddComponent wakes nothing on an object that is not
        // live. Children stay active themselves and follow their root through activeInHierarchy.
        if (parent == null) go.SetActive(false);
        else go.transform.SetParent(parent, false);
        return go;
    }

    private static Item NewItem(string name)
    {
        Item item = ScriptableObject.CreateInstance<Item>();
        item.name = item.itemName = name;
        item.itemImage = new Sprite { name = name };
        return item;
    }

    /// <summary>
    /// Objects are built inactive, wired as the scripts' fields expect, then activated, MainCanvas first.
    /// </summary>
    private static void BuildScene(out ShopUI_script shopScript)
    {
        // This one Inventory is shared by the player, the pile, the shop and InventoryManager, and
        // Print reads its itemList.
        bag = ScriptableObject.CreateInstance<Inventory>();
        Item stone = NewItem("Stone");

        GameObject camera = Inactive("Main Camera");
        camera.tag = "MainCamera";
        camera.AddComponent<Camera>();

        GameObject canvas = Inactive("MainCanvas");
        GameObject grid = Inactive("SlotGrid", canvas.transform);
        GameObject slotPrefab = World.Prefab("Slot");
        slotPrefab.AddComponent<Button>();
        Slot slot = slotPrefab.AddComponent<Slot>();
        slot.slotImage = Inactive("Image", slotPrefab.transform).AddComponent<Image>();
        slot.slotNum = Inactive("Number", slotPrefab.transform).AddComponent<Text>();
        slot.UseBtn = Inactive("UseButton", slotPrefab.transform);
        // Inactive switches off only roots, so the use button is switched off by hand.
        slot.UseBtn.SetActive(false);
        inventory = canvas.AddComponent<InventoryManager>();
        inventory.myBag = bag;
        inventory.slotGrid = grid;
        inventory.slotPrefab = slot;
        inventory.moneyAmount = Inactive("Money", canvas.transform).AddComponent<TextMeshProUGUI>();
        inventory.shopMoneyAmountPet = Inactive("PetShopMoney", canvas.transform).AddComponent<TextMeshProUGUI>();
        inventory.shopMoneyAmountRes = Inactive("ResourceShopMoney", canvas.transform).AddComponent<TextMeshProUGUI>();

        messages = Inactive("Messages").AddComponent<Messages>();
        messages.gameObject.AddComponent<TextMeshProUGUI>();

        GameObject player = Inactive("ray");
        player.tag = "Ray";
        player.transform.position = new Vector3(-3, 0);
        player.AddComponent<Rigidbody2D>();
        player.AddComponent<BoxCollider2D>();
        player.AddComponent<Animator>();
        ray = player.AddComponent<PlayerController>();
        ray.mybag = bag;
        ray.maxHealth = 100;
        ray.walkSpeed = 2;
        ray.runningSpeed = 4;
        ray.blood = Inactive("HealthBar", player.transform).AddComponent<Blood>();
        ray.blood.slider = ray.blood.gameObject.AddComponent<Slider>();

        GameObject pile = Inactive("StonePile");
        // The pile is a trigger, so Physics2D.Step sends it trigger messages, not collision ones,
        // while ray's body overlaps it.
        pile.AddComponent<BoxCollider2D>().isTrigger = true;
        Harvest harvest = pile.AddComponent<Harvest>();
        harvest.thisItem = stone;
        harvest.playerInventory = bag;
        harvest.EternalObject = true;

        GameObject shop = Inactive("Shop");
        // The same ShopUI child goes to ShopController and then to ShopUI_script, so both act on
        // one panel.
        shop.AddComponent<ShopController>().ShopUI = Inactive("ShopUI", shop.transform);
        shopScript = shop.AddComponent<ShopUI_script>();
        shopScript.ShopUI = shop.GetComponent<ShopController>().ShopUI;
        // Inactive leaves children active, so the panel is hidden here; the "press T" row then
        // shows whether it opened.
        shopScript.ShopUI.SetActive(false);
        shopScript.messages = messages;
        shopScript.playerInventory = bag;
        shopScript.Stone = stone;
        shopScript.Wood = NewItem("Wood");
        shopScript.Axe = NewItem("Axe");

        foreach (GameObject go in new[] { canvas, camera, player, pile, shop })
        {
            go.SetActive(true);
        }
    }
}
