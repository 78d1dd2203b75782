/*
 * Tests the world objects the player meets: harvest piles read with E, the shop opened with T, the
 * craft table, the locker, caves with their loot, the city gate and exit door, and door prompts
 * that move the player and camera between houses. Pile and Prompt build the repeated trigger
 * objects. Each test places the ray by setting its position and lets frames run before asserting
 * on the bag, the UI objects and positions.
 */
using Cinemachine;
using TMPro;
using UnityEngine;
using Xunit;

public class WorldTests : GameTest
{
    private Harvest Pile(Item item, float x)
    {
        GameObject pile = Box("Pile", x, 0, true);
        Harvest harvest = pile.AddComponent<Harvest>();
        harvest.thisItem = item;
        harvest.playerInventory = bag;
        Set(harvest, "delayTime", 1f);
        Set(harvest, "harvestPopup", World.Prefab("Popup"));
        pile.SetActive(true);
        return harvest;
    }

    [Fact]
    public void PressingEInAPileHarvestsOneAndHidesRemovesOrKeepsIt()
    {
        Item stone = Item("Stone");
        Item water = Item("Water");
        Item gold = Item("Gold");
        Player(3, 0);
        Harvest pile = Pile(stone, 0);
        Harvest well = Pile(water, 0);
        well.EternalObject = true;
        Harvest nugget = Pile(gold, 0);
        nugget.DestroyObjectWhenGain = true;
        Input.Press(KeyCode.E);
        Frames();
        Assert.Empty(bag.itemList);

        ray.transform.position = Vector3.zero;
        Frames();
        Input.Press(KeyCode.E);
        Frames();
        // The player starts at x 3, where E gives nothing; at x 0 one press harvests all three
        // overlapping piles, adding one of each in the order the piles were made.
        Assert.Equal(new[] { stone, water, gold }, bag.itemList);
        Assert.Equal("1", SlotOf(stone).slotNum.text);
        Assert.NotNull(GameObject.Find("Popup(Clone)"));
        Assert.False(pile.gameObject.activeSelf);
        // The plain pile hides, the EternalObject well stays, and the DestroyObjectWhenGain nugget
        // is destroyed, so Unity's == reports it as null.
        Assert.True(well.gameObject.activeSelf && nugget == null);
        Seconds(1);
        Assert.True(pile.gameObject.activeSelf);
        Frames();
        Input.Press(KeyCode.E);
        Frames();
        // After the 4-frame delay the pile is back, so a second press gives 2 each of stone and
        // water, while gold stays at 1 because its pile is gone.
        Assert.Equal((2, 2, 1), (stone.itemHeld, water.itemHeld, gold.itemHeld));
        Assert.Equal(3, bag.itemList.Count);
        ray.transform.position = new Vector3(9, 0, 0);
        Seconds(1);
        Input.Press(KeyCode.E);
        Frames();
        // At x 9 the player is out of reach and the stone count does not change.
        Assert.Equal(2, stone.itemHeld);
    }

    [Fact]
    public void ShopOpensWithTAndTradesSingleUnits()
    {
        Item stone = Item("Stone");
        Canvas();
        GameObject shop = Make("Shop");
        ShopController controller = shop.AddComponent<ShopController>();
        controller.ShopUI = Hidden("ShopUI", shop);
        ShopUI_script ui = shop.AddComponent<ShopUI_script>();
        ui.ShopUI = controller.ShopUI;
        ui.messages = Messages();
        ui.playerInventory = bag;
        ui.Stone = stone;
        ui.Axe = axe;
        shop.SetActive(true);
        Input.Press(KeyCode.T);
        Frames();
        Assert.True(ui.ShopUI.activeSelf);

        ui.buyStone();
        // Starting from 200, a stone costs 2 and sells back for 1, so money goes to 198 and then
        // 199; at zero held, the stone leaves the bag.
        Assert.Equal(198, bag.Money);
        Assert.Equal(1, stone.itemHeld);
        Assert.Equal("198", inventory.shopMoneyAmountPet.text);
        ui.sellStone();
        Assert.Equal(199, bag.Money);
        Assert.DoesNotContain(stone, bag.itemList);
        ui.sellStone();
        Assert.Equal("You do not have enough Stone", Message);
        ui.buyAxe();
        // With 199 money the axe is refused with a message, and both money and the axe count stay
        // as they were.
        Assert.Equal("You do not have enough money", Message);
        Assert.Equal(199, bag.Money);
        Assert.Equal(0, axe.itemHeld);
        ui.closeShop();
        Assert.False(ui.ShopUI.activeSelf);
    }

    [Fact]
    public void CraftTableTakesAllIngredientsOrNone()
    {
        Item stone = InBag("Stone", 10);
        Item gold = Item("Gold");
        Item meat = InBag("Meat", 5);
        Item wood = InBag("Wood", 1);
        Item water = InBag("Water", 1);
        Canvas();
        GameObject table = Make("Table");
        CraftTableScript craft = table.AddComponent<CraftTableScript>();
        craft.tableCanvas = Hidden("TableCanvas", table);
        craft.errorSound = Add<AudioSource>("Error", table);
        craft.successSound = Add<AudioSource>("Success", table);
        craft.playerInventory = bag;
        craft.Axe = axe;
        craft.Medicine = medicine;
        craft.Stone = stone;
        craft.Gold = gold;
        craft.Meat = meat;
        craft.Wood = wood;
        craft.Water = water;
        table.SetActive(true);
        craft.OpenTable();
        Assert.True(craft.tableCanvas.activeSelf);
        craft.OpenTable();
        Assert.False(craft.tableCanvas.activeSelf);

        // The axe recipe needs gold, which the bag lacks, so nothing is taken: stone stays at 10
        // and the mission is not complete.
        craft.CraftAxe();
        Assert.True(craft.errorSound.isPlaying);
        Assert.Equal(10, stone.itemHeld);
        Assert.False(craft.MissionComplete);

        gold.itemHeld = 1;
        bag.itemList.Add(gold);
        // With gold added, both ingredients are used up, 10 stone and 1 gold, and crafting the axe
        // completes the mission.
        craft.CraftAxe();
        Assert.Equal(1, axe.itemHeld);
        Assert.Equal(0, stone.itemHeld + gold.itemHeld);
        Assert.True(craft.successSound.isPlaying);
        Assert.True(craft.MissionComplete);
        // Medicine takes all 5 meat, 1 wood and 1 water; ingredients at 0 leave the list, so only
        // the axe and medicine remain.
        craft.CraftMedicine();
        Assert.Equal(1, medicine.itemHeld);
        Assert.Equal(0, meat.itemHeld + wood.itemHeld + water.itemHeld);
        Assert.Equal(new[] { axe, medicine }, bag.itemList);
    }

    [Fact]
    public void LockerMovesOneUnitOrPlaysTheError()
    {
        Item stone = InBag("Stone", 1);
        Player();
        GameObject panel = Make("Locker");
        LockerScript locker = panel.AddComponent<LockerScript>();
        locker.errorSound = Add<AudioSource>("Error", panel);
        locker.successSound = Add<AudioSource>("Success", panel);
        locker.mybag = bag;
        locker.stone = stone;
        locker.stoneText = Label(panel);
        locker.stoneText.text = "1";
        panel.SetActive(true);
        Frames();

        // Storing moves the one held stone into the locker, whose text goes from 1 to 2; with none
        // held, a second store only plays the error.
        locker.StoreStone();
        Assert.Equal("2", locker.stoneText.text);
        Assert.Equal(0, stone.itemHeld);
        Assert.True(locker.successSound.isPlaying);
        locker.StoreStone();
        Assert.True(locker.errorSound.isPlaying);
        Assert.Equal("2", locker.stoneText.text);

        locker.TakeStone();
        // Two takes empty the locker to 0 and give the bag two stones.
        locker.TakeStone();
        Assert.Equal("0", locker.stoneText.text);
        Assert.Equal(2, stone.itemHeld);
        Assert.Contains(stone, bag.itemList);
        // The error sound is still playing from the failed store, so it is paused first; the next
        // assert can then show that the failed take played it again.
        locker.errorSound.Pause();
        locker.TakeStone();
        Assert.True(locker.errorSound.isPlaying);
        Assert.Equal(2, stone.itemHeld);
    }

    [Fact]
    public void CavesHideThePlayerAndGiveTheirLootOnce()
    {
        Player(5, 0);
        AudioSource music = Make("Music").AddComponent<AudioSource>();
        music.Play();
        GameObject cave = Box("Cave", 0, 0, true);
        CaveScript script = cave.AddComponent<CaveScript>();
        script.ray = ray.gameObject;
        script.gameBackMusic = music;
        script.panel = Hidden("Panel", cave);
        script.panel.AddComponent<AudioSource>();
        GetCityKey key = script.panel.AddComponent<GetCityKey>();
        GetMagicBook book = script.panel.AddComponent<GetMagicBook>();
        GetMagicStone stone = script.panel.AddComponent<GetMagicStone>();
        key.whiteCave = script;
        book.greenCave = script;
        stone.yellowCave = script;
        key.ExitCave = book.ExitCave = stone.ExitCave = Make("Exit", null, 20, 0).transform;
        key.cityKey = Make("Key", script.panel);
        book.magicBook = Make("Book", script.panel);
        stone.magicStone = Make("Stone", script.panel);
        key.ExitBtn = book.ExitBtn = stone.ExitBtn = Hidden("ExitBtn", script.panel);
        key.CityKeyBtn = Hidden("CityKeyBtn", cave);
        book.UsingMagicBook = Hidden("UseBook", cave);
        stone.magicStoneBtn = Hidden("StoneBtn", cave);
        cave.SetActive(true);
        ray.transform.position = Vector3.zero;
        // Two frames inside the cave trigger hide the player, stop the music and open the loot
        // panel.
        Frames(2);
        Assert.False(ray.gameObject.activeSelf || music.isPlaying);
        Assert.True(script.panel.activeSelf);

        key.GetLoot();
        Frames();
        // The key object is gone one frame after GetLoot, and both its button and the exit button
        // are shown.
        Assert.True(key.cityKey == null && key.CityKeyBtn.activeSelf && key.ExitBtn.activeSelf);
        Assert.True(script.panel.GetComponent<AudioSource>().isPlaying);
        key.exitBtn();
        Assert.False(script.panel.activeSelf);
        Assert.True(music.isPlaying && ray.gameObject.activeSelf);
        // Leaving puts the player at the shared exit, x 20, with the music and the player back.
        Assert.Equal(20, At(ray).x);

        book.GetLoot();
        stone.GetLoot();
        Frames();
        Assert.True(book.magicBook == null && stone.magicStone == null && stone.magicStoneBtn.activeSelf);
        // The stone button is shown after the loot frame, but the book's use button waits until
        // that cave's exit button is pressed.
        Assert.False(book.UsingMagicBook.activeSelf);
        book.exitBtn();
        Assert.True(book.UsingMagicBook.activeSelf);
    }

    [Fact]
    public void CityGateNeedsTheKeyAndTheExitAlwaysLetsOut()
    {
        Player(-5, 0);
        GameObject gate = Box("Gate", 0, 0, true);
        CityEnterDoor enter = gate.AddComponent<CityEnterDoor>();
        enter.ray = ray.gameObject;
        enter.cityEnterPosition = Make("Inside", null, 50, 0).transform;
        enter.CityKeyBtn = Hidden("CityKeyBtn", gate);
        GameObject door = Box("Door", 55, 0, true);
        CityExitDoor exit = door.AddComponent<CityExitDoor>();
        exit.ray = ray.gameObject;
        exit.cityExitPosition = Make("Outside", null, -20, 0).transform;
        gate.SetActive(true);
        door.SetActive(true);

        ray.transform.position = Vector3.zero;
        Frames();
        // With the key button hidden, the gate lets nothing through and the player stays at x 0.
        Assert.Equal(0, At(ray).x);
        ray.transform.position = new Vector3(-5, 0);
        Frames();
        enter.CityKeyBtn.SetActive(true);
        ray.transform.position = Vector3.zero;
        Frames();
        // The player steps back out for a frame before the key button is shown, then re-enters and
        // lands at x 50.
        Assert.Equal(50, At(ray).x);
        ray.transform.position = new Vector3(55, 0);
        Frames();
        // The exit door needs no key: entering it at 55 sends the player to x -20.
        Assert.Equal(-20, At(ray).x);
    }

    private GameObject Prompt(string name, float x, GameObject info)
    {
        GameObject door = Box(name, x, 0, true);
        door.AddComponent<InformationPopup>().Info = info;
        door.SetActive(true);
        return door;
    }

    [Fact]
    public void PromptsShowAtDoorsAndTEntersOrLeavesTheHouses()
    {
        Player();
        GameObject vcam = Make("CM vcam1");
        CinemachineVirtualCamera lens = vcam.AddComponent<CinemachineVirtualCamera>();
        CinemachineConfiner confiner = vcam.AddComponent<CinemachineConfiner>();
        vcam.SetActive(true);
        // The confiners and the enter and exit positions are never wired to a script; the asserts
        // find the confiners by name and expect the ray at the positions' x values.
        foreach (var (name, x) in new[] { ("HouseCameraConfiner", 100), ("HouseCameraConfiner2", 200) })
        {
            Box(name, x, 50).SetActive(true);
        }
        foreach (var (name, x) in new[] { ("EnterPosition", 30), ("ExitPosition", 3), ("EnterPosition2", 60), ("ExitPosition2", 6) })
        {
            Make(name, null, x, 0).SetActive(true);
        }
        GameObject enterPrompt = Make("EnterPrompt");
        enterPrompt.AddComponent<EnterHouse>();
        GameObject exitPrompt = Make("ExitPrompt");
        exitPrompt.AddComponent<ExitHouse>();
        Prompt("Door", 0, enterPrompt);
        Prompt("InsideDoor", 30, exitPrompt);
        Frames(2);
        Assert.True(enterPrompt.activeSelf && !exitPrompt.activeSelf);

        Input.Press(KeyCode.T);
        Frames();
        // Entering the first house sets the lens to size 6, confines the camera to
        // HouseCameraConfiner and moves the player to EnterPosition at x 30.
        Assert.Equal(6, lens.m_Lens.OrthographicSize);
        Assert.Same(GameObject.Find("HouseCameraConfiner").GetComponent<Collider2D>(), confiner.m_BoundingShape2D);
        Assert.Equal(30, At(ray).x);
        Frames(2);
        Assert.True(!enterPrompt.activeSelf && exitPrompt.activeSelf);
        Input.Press(KeyCode.T);
        Frames();
        // At the inside door the prompts swap, and T from there restores size 8, clears the
        // confiner and puts the player at ExitPosition, x 3.
        Assert.Equal(8, lens.m_Lens.OrthographicSize);
        Assert.Null(confiner.m_BoundingShape2D);
        Assert.Equal(3, At(ray).x);

        // Each second-house script runs for a frame before T: EnterHouse2 uses
        // HouseCameraConfiner2 and x 60, while ExitHouse2 clears the confiner and uses x 6.
        foreach (var (script, bounds, x) in new[] { (typeof(EnterHouse2), "HouseCameraConfiner2", 60), (typeof(ExitHouse2), null, 6) })
        {
            GameObject prompt = Make("Prompt2");
            prompt.AddComponent(script);
            prompt.SetActive(true);
            Frames();
            Input.Press(KeyCode.T);
            Frames();
            prompt.SetActive(false);
            Assert.Same(bounds == null ? null : GameObject.Find(bounds).GetComponent<Collider2D>(), confiner.m_BoundingShape2D);
            Assert.Equal(x, At(ray).x);
        }
    }
}
