/*
 * Drives the player through World frames and scripted Input: walking and running, attacks on
 * creatures, a creature's chase and bite, death and respawn, the axe against trees, and bag slots
 * with medicine. Each test builds the player with Player(), adds what it needs and asserts bars,
 * positions, animator flags and item counts.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void WalksNormalisedAndRunsWithShift()
    {
        Player();
        Input.SetAxis("Horizontal", 1);
        Input.SetAxis("Vertical", 1);
        Frames();
        Rigidbody2D body = ray.GetComponent<Rigidbody2D>();
        // Diagonal input is normalised: (1, 1) becomes about (0.7071, 0.7071), times walkSpeed 2
        // gives 1.414, and one 0.25 s frame moves y by 0.3536.
        Assert.Equal(2 * 0.7071f, body.velocity.x, 3);
        Assert.Equal(0.3536f, At(ray).y, 3);
        Assert.True(ray.animator.GetBool("isMoving"));

        Input.Press(KeyCode.LeftShift);
        Input.SetAxis("Vertical", 0);
        Frames();
        Assert.Equal(4, body.velocity.x, 3);

        Input.SetAxis("Horizontal", -1);
        Frames();
        Input.SetAxis("Horizontal", 0);
        Frames();
        Assert.False(ray.animator.GetBool("isMoving"));
        Assert.Equal(-1, ray.animator.GetFloat("deltaX"));
    }

    [Fact]
    public void AttackHitsCreaturesInRangeOnlyWhileStanding()
    {
        Player();
        EnemyAI wolf = Creature(0.5f, 0);
        wolf.gameObject.SetActive(true);
        Input.SetButton("attack", true);
        Input.SetAxis("Horizontal", 1);
        Frames(3);
        Assert.Equal(30, wolf.blood.slider.value);

        Input.SetAxis("Horizontal", 0);
        ray.transform.position = Vector3.zero;
        Frames(3);
        // Standing still, one hit of attackDamage 10 takes the wolf from 30 to 20 and the popup
        // shows -10; while the player was moving, three frames left the wolf untouched.
        Assert.Equal(20, wolf.blood.slider.value);
        Assert.True(wolf.DamagePopup.activeSelf);
        Assert.Equal("-10", wolf.DamagePopup.GetComponent<TMPro.TextMeshProUGUI>().text);
        Input.SetButton("attack", false);
        Frames(2);
        Assert.False(wolf.DamagePopup.activeSelf);
    }

    [Fact]
    public void CreatureChasesAndBitesUntilLowHealth()
    {
        Player();
        EnemyAI wolf = Creature(3, 0);
        EnemyAttackFollow bite = wolf.gameObject.AddComponent<EnemyAttackFollow>();
        bite.speed = 2;
        bite.stopDistance = 1;
        bite.startChaseDistance = 5;
        bite.attackRange = 1.5f;
        bite.attackDamage = 30;
        bite.startTimeBtwAttack = 0.5f;
        bite.attackPoint = wolf.transform;
        bite.RayLayers = 1 << 3;
        wolf.gameObject.SetActive(true);
        // The wolf starts 3 units away, inside startChaseDistance 5; at speed 2 it ends at x 1,
        // stopDistance from the player, and one bite of 30 takes health from 100 to 70.
        Frames(5);
        Assert.Equal(1, At(wolf).x, 3);
        Assert.True(wolf.startChase);
        Assert.Equal(70, ray.blood.slider.value);
        Assert.True(ray.takeDamageSound.isPlaying);
        Assert.False(ray.LowBloodInfo.activeSelf);

        // A second bite brings health to 40, where the low health warning shows; at 70 it did not.
        Frames(3);
        Assert.Equal(40, ray.currentHealth);
        Assert.True(ray.LowBloodInfo.activeSelf);
    }

    [Fact]
    public void DyingRespawnsWithEmptyBagAndStartingMoney()
    {
        Item stone = InBag("Stone", 5);
        Player();
        Frames();
        bag.Money = 900;
        // 60 then 40 add up to exactly maxHealth 100, which counts as death: the player respawns
        // at (-50, 0) with full health, an emptied stone stack and money reset from 900 to 200.
        ray.TakeDamage(60);
        ray.TakeDamage(40);
        Assert.Equal(new Vector2(-50, 0), At(ray));
        Assert.Equal(100, ray.blood.slider.value);
        Assert.Equal(0, stone.itemHeld);
        Assert.Equal(200, bag.Money);
        Assert.Equal("200", inventory.moneyAmount.text);
        Assert.False(ray.LowBloodInfo.activeSelf);
        Assert.True(ray.DiedInfo.activeSelf);
        Seconds(6);
        Assert.False(ray.DiedInfo.activeSelf);
    }

    [Fact]
    public void AxeFromTheBagFellsTreesUntilWornOut()
    {
        Item wood = Item("Wood");
        axe.itemHeld = 1;
        bag.itemList.Add(axe);
        Player();
        GameObject tree = Make("Tree", null, 0.5f, 0);
        tree.layer = 7;
        tree.AddComponent<BoxCollider2D>();
        Trees trees = tree.AddComponent<Trees>();
        trees.thisItem = wood;
        trees.playerInventory = bag;
        Set(trees, "delayTime", 2f);
        tree.SetActive(true);
        Frames();
        // Using the axe slot takes the one held axe, leaving 0, and equips it: the axe button
        // shows and havingAxe is set.
        SlotOf(axe).UseBtnOnClicked();
        Assert.Equal(0, axe.itemHeld);
        Assert.True(ray.AxeBtn.activeSelf);
        Assert.True(ray.animator.GetBool("havingAxe"));

        Input.Press(KeyCode.F);
        // Holding F for five frames brings the tree to Health 2; four more frames fell it, add 10
        // wood to the bag and unequip the axe.
        Frames(5);
        Assert.Equal(2, trees.Health);
        Assert.True(ray.AxeBtn.activeSelf);
        Frames(4);
        Assert.False(tree.activeSelf);
        Assert.Equal(10, wood.itemHeld);
        Assert.Contains(wood, bag.itemList);
        Assert.False(ray.AxeBtn.activeSelf);
        Assert.False(ray.animator.GetBool("havingAxe"));
        Seconds(2);
        Assert.True(tree.activeSelf);

        ray.animator.SetBool("havingAxe", true);
        ray.AxeBtn.SetActive(true);
        ray.RemoveAxe();
        Assert.False(ray.AxeBtn.activeSelf);
        Assert.False(ray.animator.GetBool("havingAxe"));
    }

    [Fact]
    public void BagListsItemsAndMedicineHeals()
    {
        Item stone = InBag("Stone", 3);
        InBag("Empty", 0);
        medicine.itemHeld = 2;
        bag.itemList.Add(medicine);
        Canvas();
        GameObject panel = Make("Bag");
        BagController bagButton = Make("BagButton").AddComponent<BagController>();
        bagButton.myBag = panel;
        bagButton.OpenMyBag();
        Assert.True(panel.activeSelf);
        bagButton.OpenMyBag();
        Assert.False(panel.activeSelf);

        Player();
        Frames();
        // Of the three items put in, Empty with 0 held is dropped after the first frame, so two
        // remain and two slots are made.
        Assert.Equal(2, bag.itemList.Count);
        Assert.Equal(2, slotGrid.transform.childCount);
        Assert.Equal("3", SlotOf(stone).slotNum.text);
        Assert.Same(stone.itemImage, SlotOf(stone).slotImage.sprite);
        Assert.Equal("200", inventory.shopMoneyAmountRes.text);

        Slot slot = SlotOf(medicine);
        slot.ItemOnClicked();
        Assert.True(slot.UseBtn.activeSelf);
        slot.ItemOnClicked();
        Assert.False(slot.UseBtn.activeSelf);

        ray.TakeDamage(70);
        slot.UseBtnOnClicked();
        // Damage 70 leaves 30; one medicine adds 50 for 80, which clears the low health warning.
        Assert.Equal(80, ray.blood.slider.value);
        Assert.False(ray.LowBloodInfo.activeSelf);
        Assert.True(ray.HealAudio.isPlaying);
        Frames();
        SlotOf(medicine).UseBtnOnClicked();
        // A second medicine puts currentHealth at 130 for now; the next frame caps it at 100, and
        // with no medicine left the item and its slot are gone.
        Assert.Equal(130, ray.currentHealth);
        Frames();
        Assert.Equal(100, ray.currentHealth);
        Assert.DoesNotContain(medicine, bag.itemList);
        Assert.Null(SlotOf(medicine));
    }
}
