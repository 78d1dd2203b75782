/*
 * Gives the test classes their common setup: each test gets a cleared World, its own bag and its
 * own Axe and Medicine items, then builds objects with the static helpers and drives time with
 * Frames and Seconds. Canvas, Player and Creature assemble the larger pieces and keep the canvas,
 * slot grid and player in fields that the tests read. Player calls Canvas when no inventory exists
 * yet, and SlotOf searches the grid that Canvas made.
 */
using System;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The stand-in holds one world per process.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the host for each test: a fresh scene, objects built inactive, wired as the scripts expect and
/// then activated, frames of a quarter second.
/// </summary>
public abstract class GameTest : IDisposable
{
    /// <summary>
    /// Length of one frame in seconds; at 0.25 a second is four frames, and the timing asserts in
    /// the tests count frames on that basis.
    /// </summary>
    protected const float Dt = 0.25f;
    /// <summary>
    /// xUnit makes a new instance for each test, so every test gets a new Inventory, shared by
    /// Canvas, Player and whatever scripts the test wires to it.
    /// </summary>
    protected readonly Inventory bag = ScriptableObject.CreateInstance<Inventory>();
    protected readonly Item axe = Item("Axe");
    protected readonly Item medicine = Item("Medicine");
    protected InventoryManager inventory;
    protected GameObject slotGrid;
    protected PlayerController ray;
    private Messages messages;

    /// <summary>
    /// Also runs once per test instance, so nothing an earlier test left in World carries over.
    /// </summary>
    protected GameTest() => World.Clear();

    // No script threw while the test ran.
    public void Dispose() => Assert.Empty(World.Errors);

    // A root object starts inactive, for the test to wire and activate; a child starts active.
    protected static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0)
    {
        GameObject go = new GameObject(name);
        if (parent == null) go.SetActive(false);
        else go.transform.SetParent(parent.transform, false);
        // Set after parenting, so a child's x and y are relative to its parent and a root's are
        // world coordinates.
        go.transform.localPosition = new Vector3(x, y);
        return go;
    }

    /// <summary>
    /// Make leaves a child active, and it is switched off here so it starts hidden; tests then
    /// assert that scripts show it.
    /// </summary>
    protected static GameObject Hidden(string name, GameObject parent)
    {
        GameObject go = Make(name, parent);
        go.SetActive(false);
        return go;
    }

    protected static T Add<T>(string name, GameObject parent) where T : Component => Make(name, parent).AddComponent<T>();

    /// <summary>
    /// A root with a 2D box collider, left inactive; trigger is true for areas the player walks
    /// into, such as piles, caves and doors.
    /// </summary>
    protected static GameObject Box(string name, float x = 0, float y = 0, bool trigger = false)
    {
        GameObject go = Make(name, null, x, y);
        go.AddComponent<BoxCollider2D>().isTrigger = trigger;
        return go;
    }

    protected static void MainCamera()
    {
        GameObject cam = Make("Main Camera");
        cam.tag = "MainCamera";
        cam.AddComponent<Camera>();
        cam.SetActive(true);
    }

    protected static TextMeshProUGUI Label(GameObject parent) => Add<TextMeshProUGUI>("Label", parent);

    protected static Slider Bar(Component owner) => owner.gameObject.AddComponent<Slider>();

    // Sets a private serialized field, as the scene file does.
    protected static void Set(object target, string field, object value)
    {
        // GetField returns null for a misspelt or public field name, so SetValue then throws and
        // the test fails at this call.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }

    protected static void Frames(int count = 1)
    {
        for (int i = 0; i < count; i++) World.Frame(Dt);
    }

    /// <summary>
    /// Rounds up to whole frames: 1.75 s gives 7 frames, 4.75 s gives 19 and 1 s gives 4.
    /// </summary>
    protected static void Seconds(float seconds) => Frames((int)Math.Ceiling(seconds / Dt));

    protected static Vector2 At(Component c) => c.transform.position;

    protected static Item Item(string name, int held = 0)
    {
        Item item = ScriptableObject.CreateInstance<Item>();
        item.itemName = item.name = name;
        item.itemHeld = held;
        item.itemImage = new Sprite { name = name };
        return item;
    }

    protected Item InBag(string name, int held)
    {
        Item item = Item(name, held);
        bag.itemList.Add(item);
        return item;
    }

    /// <summary>
    /// Reads the label made by Messages(), which must have been called first or messages is still
    /// null.
    /// </summary>
    protected string Message => messages.GetComponent<TextMeshProUGUI>().text;

    protected Messages Messages()
    {
        if (messages == null)
        {
            messages = Make("Messages").AddComponent<Messages>();
            messages.gameObject.AddComponent<TextMeshProUGUI>();
        }
        return messages;
    }

    // MainCanvas with the InventoryManager, its slot grid, slot prefab and three money labels.
    protected InventoryManager Canvas()
    {
        GameObject canvas = Make("MainCanvas");
        slotGrid = Make("SlotGrid", canvas);
        // The slot is built on a prefab from World with a button, an image, a count text and a
        // hidden use button, then handed to the inventory as slotPrefab.
        GameObject prefab = World.Prefab("Slot");
        prefab.AddComponent<Button>();
        Slot slot = prefab.AddComponent<Slot>();
        slot.slotImage = Add<Image>("Image", prefab);
        slot.slotNum = Add<Text>("Num", prefab);
        slot.UseBtn = Hidden("UseBtn", prefab);
        slot.Axe = axe;
        slot.Medicine = medicine;
        inventory = canvas.AddComponent<InventoryManager>();
        inventory.myBag = bag;
        inventory.slotGrid = slotGrid;
        inventory.slotPrefab = slot;
        inventory.moneyAmount = Label(canvas);
        inventory.shopMoneyAmountPet = Label(canvas);
        inventory.shopMoneyAmountRes = Label(canvas);
        canvas.SetActive(true);
        return inventory;
    }

    /// <summary>
    /// Slots are children named after the item plus InBag; ?. gives null when no such slot exists,
    /// which tests use to check that an item's slot was removed.
    /// </summary>
    protected Slot SlotOf(Item item) => slotGrid.transform.Find(item.itemName + "InBag")?.GetComponent<Slot>();

    // The player "ray" on layer 3, with its bars, warnings, sounds and axe button, and the canvas.
    protected PlayerController Player(float x = 0, float y = 0)
    {
        // Builds the canvas when the test has not, so inventory and slotGrid are set for every
        // player.
        if (inventory == null) Canvas();
        GameObject go = Box("ray", x, y);
        go.tag = "Ray";
        go.layer = 3;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Animator>();
        go.AddComponent<AudioSource>();
        ray = go.AddComponent<PlayerController>();
        ray.mybag = bag;
        ray.maxHealth = 100;
        ray.walkSpeed = 2;
        ray.runningSpeed = 4;
        ray.blood = Add<Blood>("Health", go);
        ray.blood.slider = Bar(ray.blood);
        ray.LowBloodInfo = Hidden("LowBloodInfo", go);
        ray.DiedInfo = Hidden("DiedInfo", go);
        ray.HealAudio = Add<AudioSource>("Heal", go);
        ray.takeDamageSound = Add<AudioSource>("Hurt", go);
        // A root 50 units to the left; the dying test expects the player back at (-50, 0).
        ray.RespawnPosition = Make("Respawn", null, -50, 0).transform;
        ray.attackPoint = go.transform;
        ray.attackRange = 1;
        ray.attackDamage = 10;
        // Masks for layers 6 and 7, the layers Creature and the axe test's tree use; layer 3 above
        // is the one the chase test's bite mask 1 << 3 picks up.
        ray.enemyLayers = 1 << 6;
        ray.TreeLayers = 1 << 7;
        ray.startTimeBtwAttack = 0.5f;
        ray.startTimeBtwAxe = 0.5f;
        ray.maxAxeHealth = 3;
        ray.AxeBtn = Hidden("AxeBtn", go);
        go.SetActive(true);
        return ray;
    }

    // A creature on layer 6 with 30 health whose one move spot is where it stands; left inactive.
    protected EnemyAI Creature(float x = 0, float y = 0)
    {
        GameObject go = Box("Wolf", x, y);
        go.layer = 6;
        go.AddComponent<Rigidbody2D>();
        go.AddComponent<Animator>();
        EnemyAI ai = go.AddComponent<EnemyAI>();
        ai.moveSpots = new[] { Make("Spot", null, x, y).transform };
        ai.maxHealth = 30;
        ai.speed = 1;
        ai.RespawnTime = 5;
        ai.tameOneTime = 50;
        ai.blood = Add<Blood>("Health", go);
        ai.blood.slider = Bar(ai.blood);
        ai.animalTameBar = Add<AnimalTameBar>("TameBar", go);
        ai.animalTameBar.slider = Bar(ai.animalTameBar);
        ai.DamagePopup = Hidden("Popup", go);
        ai.DamagePopup.AddComponent<TextMeshProUGUI>();
        ai.loot = World.Prefab("Meat");
        ai.messages = Messages();
        ai.FeedBtn = Hidden("FeedBtn", go);
        isTamedAnimal tamed = go.AddComponent<isTamedAnimal>();
        tamed.enabled = false;
        tamed.enemyAI = ai;
        tamed.stopBtn = Hidden("Stop", go);
        tamed.followBtn = Hidden("Follow", go);
        tamed.tamedName = Hidden("Name", go);
        tamed.animalSignal = Hidden("Signal", go);
        tamed.animalTameBar = ai.animalTameBar.gameObject;
        return ai;
    }
}
