using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class BuildingTests : GameTest
{
    private readonly BuildingManager manager;
    private readonly ConstructionBtn button;
    private readonly GameObject panel;
    private readonly BuildingTypeSO small;
    private readonly Item wood;
    private readonly Item stone;

    private static BuildingTypeSO Type(string name)
    {
        GameObject prefab = World.Prefab(name);
        prefab.AddComponent<BoxCollider2D>().size = new Vector2(2, 2);
        BuildingTypeSO type = ScriptableObject.CreateInstance<BuildingTypeSO>();
        type.prefab = prefab.transform;
        type.sprite = new Sprite { name = name };
        return type;
    }

    public BuildingTests()
    {
        small = Type("SmallHome");
        wood = InBag("Wood", 15);
        stone = InBag("Stone", 40);
        Player(-20, 0);
        MainCamera();

        panel = Make("BuildingUI");
        GameObject template = Make("BuildingBtn", panel);
        template.AddComponent<RectTransform>();
        template.AddComponent<Button>();
        Add<Image>("Image", template);
        Hidden("selected", template);
        ShowRequires requires = template.AddComponent<ShowRequires>();
        requires.SmallHomeRequirements = "15 wood, 20 stone";
        GameObject information = Hidden("Information", panel);
        Label(information);
        Set(requires, "Information", information);
        BuildingUI ui = panel.AddComponent<BuildingUI>();
        ui.buildingTypeSOList = new List<BuildingTypeSO> { small, Type("MiddleHome") };

        GameObject host = Make("Building");
        host.AddComponent<AudioSource>();
        manager = host.AddComponent<BuildingManager>();
        button = host.AddComponent<ConstructionBtn>();
        button.BuildingUI = panel;
        Set(ui, "buildingManager", manager);
        Set(manager, "BuildingUI", panel);
        Set(manager, "ConstructBtn", button);
        Set(manager, "smallHome", small);
        Set(manager, "middleHome", ui.buildingTypeSOList[1]);
        manager.messages = Messages();
        manager.myBag = bag;
        manager.Wood = wood;
        manager.Stone = stone;
        manager.buildingMouse = Make("Preview", host);
        manager.buildingMouse.AddComponent<SpriteRenderer>();
        manager.buildingMouse.AddComponent<MouseFollow>().buildingManager = manager;
        host.SetActive(true);
        Frames();
    }

    private Transform ChooseSmallHome()
    {
        button.OpenBuildingUI();
        Transform first = panel.transform.GetChild(2);
        first.GetComponent<Button>().onClick.Invoke();
        return first;
    }

    private static void ClickAt(float x, float y)
    {
        Input.mousePosition = new Vector3(960 + 108 * x, 540 + 108 * y);
        Input.Click(0);
        Frames();
    }

    [Fact]
    public void PanelOffersEachTypeAndAClickPlacesAPaidHouse()
    {
        Transform first = ChooseSmallHome();
        Transform second = panel.transform.GetChild(3);
        Assert.False(panel.transform.Find("BuildingBtn").gameObject.activeSelf);
        Assert.Equal(290, second.GetComponent<RectTransform>().anchoredPosition.x);
        Assert.Equal("MiddleHome", second.Find("Image").GetComponent<Image>().sprite.name);
        first.GetComponent<ShowRequires>().OnMouseOver();
        Assert.Equal("15 wood, 20 stone", panel.GetComponentInChildren<TextMeshProUGUI>().text);
        Assert.True(first.Find("selected").gameObject.activeSelf);
        Assert.False(second.Find("selected").gameObject.activeSelf);

        Input.mousePosition = new Vector3(960 + 540, 540);
        Frames(2);
        Assert.Equal(new Vector2(5, 0), At(manager.buildingMouse.transform));
        Assert.Same(small.sprite, manager.buildingMouse.GetComponent<SpriteRenderer>().sprite);
        ClickAt(5, 0);
        Assert.Equal(new Vector2(5, 0), At(GameObject.Find("SmallHome(Clone)").transform));
        Assert.False(panel.activeSelf || button.isOpen);
        Assert.True(manager.GetComponent<AudioSource>().isPlaying);
        Assert.Equal(0, wood.itemHeld);
        Assert.Equal(20, stone.itemHeld);
        Assert.True(manager.smallHouseBuilt);
    }

    [Fact]
    public void PlacementIsRefusedOverUIBarriersASecondHouseOrAnUnpaidCost()
    {
        Box("Rock", 5, 0).SetActive(true);
        Box("Zone", 10, 0, true).SetActive(true);
        wood.itemHeld = 14;
        Transform first = ChooseSmallHome();

        EventSystem.current.pointerOverUI = true;
        ClickAt(0, 3);
        Assert.False(manager.messages.gameObject.activeSelf);
        EventSystem.current.pointerOverUI = false;
        ClickAt(5, 0);
        Assert.Equal("There is a barrier here!", Message);
        ClickAt(0, 3);
        Assert.Equal("No Enough Resources in Your Bag!", Message);
        Assert.Null(GameObject.Find("SmallHome(Clone)"));
        Assert.Equal(14, wood.itemHeld);
        Assert.Equal(40, stone.itemHeld);

        wood.itemHeld = 30;
        ClickAt(10, 0);
        Assert.Null(GameObject.Find("SmallHome(Clone)"));
        ClickAt(0, 3);
        ChooseSmallHome();
        ClickAt(0, -3);
        Assert.Equal("You can only have one small house!", Message);
        Assert.Equal(15, wood.itemHeld);

        panel.GetComponent<BuildingUI>().ResetSelected();
        Assert.Null(manager.GetActiveBuildingType());
        Assert.False(first.Find("selected").gameObject.activeSelf);
    }
}
