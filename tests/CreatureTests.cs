using Cinemachine;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class CreatureTests : GameTest
{
    [Fact]
    public void WalksToItsSpotDiesLeavesLootAndRespawnsUnlessTamed()
    {
        EnemyAI wolf = Creature();
        wolf.moveSpots[0].position = new Vector3(2, 0);
        wolf.gameObject.SetActive(true);
        Frames(4);
        Assert.Equal(1, At(wolf).x, 3);

        wolf.tameBlood = 50;
        wolf.TakeDamage(40);
        Frames();
        Assert.False(wolf.gameObject.activeSelf);
        Assert.NotNull(GameObject.Find("Meat(Clone)"));
        Seconds(5);
        Assert.True(wolf.gameObject.activeSelf);
        Assert.Equal(30, wolf.blood.slider.value);
        Assert.Equal(0, wolf.tameBlood);

        wolf.GetComponent<isTamedAnimal>().enabled = true;
        wolf.TakeDamage(30);
        Seconds(6);
        Assert.True(wolf == null);
    }

    [Fact]
    public void WaitsAtItsSpotUntilAnObstacleMakesItPickAgain()
    {
        EnemyAI wolf = Creature();
        wolf.startWaitTime = 1000;
        wolf.speed = 4;
        wolf.moveSpots = new[] { wolf.moveSpots[0], Make("Spot2", null, 4, 0).transform };
        wolf.gameObject.SetActive(true);
        Frames(8);
        Vector2 rest = At(wolf);
        Frames(8);
        Assert.Equal(rest, At(wolf));

        GameObject rock = Box("Rock", rest.x, 0);
        rock.GetComponent<BoxCollider2D>().size = new Vector2(3, 3);
        rock.SetActive(true);
        bool left = false;
        for (int i = 0; i < 8; i++)
        {
            Frames();
            left |= At(wolf).x != rest.x;
        }
        Assert.True(left);
    }

    private Feed FeedButton(EnemyAI wolf, Item food)
    {
        GameObject button = Make("Feed");
        button.AddComponent<Image>();
        button.AddComponent<AudioSource>();
        Feed feed = button.AddComponent<Feed>();
        isTamedAnimal tamed = wolf.GetComponent<isTamedAnimal>();
        feed.istamedAnimal = tamed;
        feed.animalSignal = tamed.animalSignal;
        feed.messages = Messages();
        feed.playerInventory = bag;
        feed.enemyAI = wolf;
        feed.FeedButton = button;
        feed.forFeed = food;
        food.itemDeletePopup = World.Prefab("Popup");
        wolf.FeedBtn = button;
        return feed;
    }

    [Fact]
    public void FeedingWithCooldownTamesAtTheMaximum()
    {
        Item food = Item("DogFood");
        Player();
        EnemyAI wolf = Creature();
        Feed feed = FeedButton(wolf, food);
        wolf.gameObject.SetActive(true);
        feed.FeedButtonActive();
        Assert.True(feed.gameObject.activeSelf && feed.animalSignal.activeSelf);
        Frames();
        feed.PressFeed();
        Assert.Equal("No Enough Food", Message);
        Assert.False(feed.isDark);

        food.itemHeld = 2;
        bag.itemList.Add(food);
        feed.PressFeed();
        Assert.NotNull(GameObject.Find("Popup(Clone)"));
        Assert.Equal(50, wolf.animalTameBar.slider.value);
        Frames();
        Assert.True(feed.GetComponent<Image>().color.r < 0.5f);
        feed.PressFeed();
        Assert.Equal("Wait For 9 Seconds", Message);
        Seconds(10.5f);
        Assert.Equal(1, feed.GetComponent<Image>().color.r);

        feed.PressFeed();
        Assert.Equal(0, food.itemHeld);
        Assert.Equal("Tame Successfully", Message);
        Assert.False(feed.gameObject.activeSelf);
        Frames();
        isTamedAnimal tamed = wolf.GetComponent<isTamedAnimal>();
        Assert.True(tamed.tamedName.activeSelf && tamed.stopBtn.activeSelf && tamed.followBtn.activeSelf);
        Assert.False(wolf.animalTameBar.gameObject.activeSelf);
    }

    [Fact]
    public void AnaestheticFillsTheSleepBarAndStopsTheCreature()
    {
        Item drug = Item("Anaesthetic");
        Player(-3, 0);
        EnemyAI wolf = Creature();
        wolf.moveSpots[0].position = new Vector3(3, 0);
        EnemyAttackFollow bite = wolf.gameObject.AddComponent<EnemyAttackFollow>();
        bite.startChaseDistance = 1;
        Sleep sleep = wolf.gameObject.AddComponent<Sleep>();
        sleep.animalSleepBar = Add<AnimalSleepBar>("SleepBar", wolf.gameObject);
        sleep.animalSleepBar.slider = Bar(sleep.animalSleepBar);
        sleep.maxSleepBlood = 40;
        sleep.sleepMedicine = drug;
        sleep.FeedBtn = wolf.FeedBtn;
        sleep.SleepBtn = Hidden("SleepBtn", wolf.gameObject);
        isTamedAnimal tamed = wolf.GetComponent<isTamedAnimal>();
        sleep.stopBtn = tamed.stopBtn;
        sleep.followBtn = tamed.followBtn;
        sleep.animalSignal = tamed.animalSignal;
        wolf.gameObject.SetActive(true);
        Frames();
        sleep.SleepBtnActive();
        Assert.True(sleep.SleepBtn.activeSelf && tamed.animalSignal.activeSelf);
        Assert.False(wolf.FeedBtn.activeSelf);

        sleep.PressSleep();
        Assert.Equal("No Enough Anaesthetic", Message);
        drug.itemHeld = 2;
        bag.itemList.Add(drug);
        sleep.PressSleep();
        Assert.Equal(20, sleep.animalSleepBar.slider.value);
        Assert.False(wolf.FeedBtn.activeSelf);
        sleep.PressSleep();
        Assert.Equal(0, drug.itemHeld);
        Assert.True(wolf.FeedBtn.activeSelf);
        Vector2 slept = At(wolf);
        Frames(8);
        Assert.Equal(slept, At(wolf));
        Assert.False(bite.enabled);

        tamed.enabled = true;
        sleep.SleepBtnActive();
        sleep.SleepBtnActive();
        Assert.True(tamed.stopBtn.activeSelf && tamed.followBtn.activeSelf);
        Assert.False(sleep.SleepBtn.activeSelf || wolf.FeedBtn.activeSelf);
    }

    [Fact]
    public void TamedCreatureFollowsIntoAndOutOfTheHouse()
    {
        Player();
        CinemachineConfiner confiner = Make("CM vcam1").AddComponent<CinemachineConfiner>();
        confiner.gameObject.SetActive(true);
        GameObject house = Box("HouseCameraConfiner", 100, 100);
        house.SetActive(true);
        Box("HouseCameraConfiner2", 200, 200).SetActive(true);
        EnemyAI wolf = Creature(6, 0);
        wolf.isTamed = true;
        AnimalPressButton command = wolf.gameObject.AddComponent<AnimalPressButton>();
        command.enemyAI = wolf;
        command.animal = wolf.gameObject;
        command.speed = 2;
        wolf.gameObject.SetActive(true);
        Frames();

        command.pressFollow();
        Seconds(3);
        Assert.Equal(2, At(wolf).x, 3);
        confiner.m_BoundingShape2D = house.GetComponent<Collider2D>();
        ray.transform.position = new Vector3(100, 100);
        Frames();
        Assert.Equal(new Vector2(100, 100), At(wolf));
        confiner.m_BoundingShape2D = null;
        ray.transform.position = new Vector3(10, 0);
        Frames();
        Assert.Equal(new Vector2(10, 0), At(wolf));

        ray.transform.position = Vector3.zero;
        command.pressStop();
        Frames(4);
        Assert.Equal(new Vector2(10, 0), At(wolf));
    }

    [Fact]
    public void SpellsAreCastAtTheMouseAndHitOrTameCreatures()
    {
        MainCamera();
        EnemyAI wolf = Creature(1, 0);
        wolf.maxHealth = 100;
        wolf.gameObject.SetActive(true);

        GameObject fire = World.Prefab("Fire");
        FiringMagic firing = fire.AddComponent<FiringMagic>();
        firing.attackDamage = 10;
        firing.attackPoint = fire.transform;
        firing.enemyLayers = 1 << 6;
        firing.startTimeBtwAttack = 1;
        GameObject bolt = World.Prefab("Bolt");
        bolt.AddComponent<LightingMagic>().attackPoint = bolt.transform;
        GameObject stone = World.Prefab("Stone");
        MagicStone taming = stone.AddComponent<MagicStone>();
        taming.tameValue = 100;
        taming.attackPoint = stone.transform;
        taming.enemyLayers = 1 << 6;

        UsingMagics magics = Make("Magics").AddComponent<UsingMagics>();
        magics.Firing = fire;
        magics.Lighting = bolt;
        magics.MagicStone = stone;
        magics.MagicStoneBtn = Make("StoneBtn", magics.gameObject);
        magics.MagicMouse = Hidden("MagicMouse", magics.gameObject);
        magics.MagicMouse.AddComponent<SpriteRenderer>();
        MagicMouse cursor = magics.MagicMouse.AddComponent<MagicMouse>();
        cursor.usingMagics = magics;
        foreach (GameObject circle in new[] { fire, bolt, stone }) circle.AddComponent<SpriteRenderer>().sprite = new Sprite { name = circle.name };
        cursor.FiringCircle = fire;
        cursor.LightingCircle = bolt;
        cursor.MagicStoneCircle = stone;
        magics.gameObject.SetActive(true);

        Input.mousePosition = new Vector3(960 + 108, 540);
        magics.SelectFiring();
        Frames(2);
        Assert.True(magics.MagicMouse.activeSelf);
        Assert.Equal("Fire", magics.MagicMouse.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal(1, At(cursor).x, 3);
        Input.Click(0);
        Frames(2);
        Assert.Equal(new Vector2(1, 0), At(GameObject.Find("Fire(Clone)").transform));
        Assert.Equal(90, wolf.blood.slider.value);
        Seconds(5);
        Assert.Null(GameObject.Find("Fire(Clone)"));

        magics.SelectLighting();
        Input.Click(1);
        Frames(2);
        Assert.Null(magics.activeMagic);
        Assert.False(magics.MagicMouse.activeSelf);
        magics.SelectLighting();
        Input.Click(0);
        Frames();
        Assert.NotNull(GameObject.Find("Bolt(Clone)"));
        Frames(2);
        Assert.Null(GameObject.Find("Bolt(Clone)"));

        magics.SelectMagicStone();
        Input.Click(0);
        Frames(2);
        Assert.True(magics.MagicStoneBtn == null);
        Assert.True(wolf.isTamed && wolf.GetComponent<isTamedAnimal>().enabled);
        Assert.Equal("Tame Successfully", Message);
    }
}
