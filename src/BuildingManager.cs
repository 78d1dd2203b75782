/*
 * Places buildings where the player clicks while the building panel is open. Update reads the type
 * chosen by a UI button through SetAcitveBuildingType and turns the mouse position into a world
 * point. It then runs a chain of checks: no solid collider at the spot, no second copy of a home,
 * a stricter any-collider check for homes, and finally the resource cost. A cost method takes
 * items from shared Item assets and refreshes the inventory UI. Only when it succeeds is the
 * prefab spawned, the panel closed, the construct button's flag cleared and the sound played;
 * failed checks report through the message object.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class BuildingManager : MonoBehaviour
{
    private InventoryManager inventoryManager;
    public Messages messages;
    private AudioSource constructAudio;
    [SerializeField] private BuildingTypeSO activeBuildingType;
    [SerializeField] private GameObject BuildingUI;
    [SerializeField] private ConstructionBtn ConstructBtn;
    [SerializeField] private BuildingTypeSO smallHome;
    [SerializeField] private BuildingTypeSO middleHome;
    [SerializeField] private BuildingTypeSO craftTable;
    [SerializeField] private BuildingTypeSO locker;
    public Inventory myBag;
    public Item Stone;
    public Item Wood;
    public Item Metal;
    public GameObject buildingMouse;
    /// <summary>
    /// Set to true once a small home is placed; nothing in this class sets it back.
    /// </summary>
    public bool smallHouseBuilt = false;

    /// <summary>
    /// Finds the inventory manager by the canvas object's name, so an object named MainCanvas with
    /// that component must exist before any cost method runs.
    /// </summary>
    private void Awake() {
        constructAudio = GetComponent<AudioSource>();
        inventoryManager = GameObject.Find("MainCanvas").GetComponent<InventoryManager>();
    }
    private void Update() {
        if (BuildingUI.activeSelf) {
            if (activeBuildingType != null) {
                // The placement cursor turns on while a type is selected, and only closing the
                // panel turns it off, so clearing the type alone leaves it as it was.
                buildingMouse.SetActive(true);
                // Clicks over UI elements are ignored, so pressing a building button does not also
                // place a building.
                if (Input.GetMouseButtonDown(0) && !EventSystem.current.IsPointerOverGameObject()) {
                    Vector3 position = GetMouseWorldPosition();
                    // Because of the &&, the home-duplicate check and its message are skipped once
                    // a barrier has been reported.
                    if (CanSpawnBuilding(activeBuildingType, position) && NoRepeatHome(activeBuildingType)) {
                        if (activeBuildingType == smallHome) {
                            // Homes also need the spot free of trigger colliders, which the
                            // general check lets through.
                            if (CanSpawnBuildingForHouse(activeBuildingType,position)) {
                                // The cost is taken only after the placement checks pass, so a
                                // blocked spot never spends resources.
                                if (SmallHouseCost()) {
                                    Instantiate(activeBuildingType.prefab, position, Quaternion.identity);
                                    smallHouseBuilt = true;
                                    BuildingUI.SetActive(false);
                                    // Clearing the button's flag keeps its toggle in step, so the
                                    // next press opens the panel instead of hiding one that is
                                    // already hidden.
                                    ConstructBtn.isOpen = false;
                                    constructAudio.Play();
                                }else {
                                    messages.SetText("No Enough Resources in Your Bag!");
                                }
                            }
                        }else if (activeBuildingType == middleHome) {
                            if (CanSpawnBuildingForHouse(activeBuildingType, position)) {
                                if (MiddleHouseCost()) {
                                    Instantiate(activeBuildingType.prefab, position, Quaternion.identity);
                                    BuildingUI.SetActive(false);
                                    ConstructBtn.isOpen = false;
                                    constructAudio.Play();
                                }
                                else {
                                    messages.SetText("No Enough Resources in Your Bag!");
                                }
                            }
                        }else if(activeBuildingType == craftTable) {
                            // Craft tables and lockers skip the house check, so they may overlap
                            // trigger colliders.
                            if (CraftTableCost()) {
                                Instantiate(activeBuildingType.prefab, position, Quaternion.identity);
                                BuildingUI.SetActive(false);
                                ConstructBtn.isOpen = false;
                                constructAudio.Play();
                            }
                            else {
                                messages.SetText("No Enough Resources in Your Bag!");
                            }
                        }else if(activeBuildingType == locker) {
                            if (LockerCost()) {
                                Instantiate(activeBuildingType.prefab, position, Quaternion.identity);
                                BuildingUI.SetActive(false);
                                ConstructBtn.isOpen = false;
                                constructAudio.Play();
                            }
                            else {
                                messages.SetText("No Enough Resources in Your Bag!");
                            }
                        }
                    }
                }
            }
        }else {
            buildingMouse.SetActive(false);
        }
    }
    /// <summary>
    /// Passing null clears the selection, which is how BuildingUI.ResetSelected deselects.
    /// </summary>
    public void SetAcitveBuildingType(BuildingTypeSO buildingTypeSO) {
        activeBuildingType = buildingTypeSO;
    }
    public BuildingTypeSO GetActiveBuildingType() {
        return activeBuildingType;
    }
    /// <summary>
    /// Tests the prefab's box collider footprint at the target point and ignores triggers; for
    /// example, size 2x2 with offset (0, 0.5) placed at (3, 4) checks a 2x2 box centred at (3,
    /// 4.5). The prefab must carry a BoxCollider2D.
    /// </summary>
    private bool CanSpawnBuilding(BuildingTypeSO buildingTypeSO, Vector3 position) {
        BoxCollider2D boxCollider2D = buildingTypeSO.prefab.GetComponent<BoxCollider2D>();
        foreach (Collider2D collider in Physics2D.OverlapBoxAll(position + (Vector3)boxCollider2D.offset, boxCollider2D.size, 0f)) {
            if (!collider.isTrigger) {
                messages.SetText("There is a barrier here!");
                return false;
            }
        }
        return true;

    }
    /// <summary>
    /// Same footprint as CanSpawnBuilding, but any collider, trigger or not, blocks; one hit from
    /// OverlapBox is enough to reject.
    /// </summary>
    private bool CanSpawnBuildingForHouse(BuildingTypeSO buildingTypeSO, Vector3 position) {
        BoxCollider2D boxCollider2D = buildingTypeSO.prefab.GetComponent<BoxCollider2D>();
        Collider2D collider = Physics2D.OverlapBox(position + (Vector3)boxCollider2D.offset, boxCollider2D.size, 0f);
        if (collider != null) { 
            messages.SetText("There is a barrier here!");
            return false;
        }
        return true;
    }
    /// <summary>
    /// Finds an existing home by the "(Clone)" name that Instantiate gives, so the check only works
    /// while the prefabs are named SmallHome and MiddleHome.
    /// </summary>
    private bool NoRepeatHome(BuildingTypeSO buildingTypeSO) {
        if(buildingTypeSO == smallHome && GameObject.Find("SmallHome(Clone)") != null) {
            messages.SetText("You can only have one small house!");
            return false;
        }else if(buildingTypeSO == middleHome && GameObject.Find("MiddleHome(Clone)") != null) {
            messages.SetText("You can only have one middle house!");
            return false;
        }else {
            return true;
        }
    }
    /// <summary>
    /// The z is zeroed so the building lands on the 2D plane whatever the camera's depth.
    /// </summary>
    private static Vector3 GetMouseWorldPosition() {
        Vector3 vec = GetMouseWorldPositionWithZ(Input.mousePosition, Camera.main);
        vec.z = 0f;
        return vec;
    }
    /// <summary>
    /// Input.mousePosition has a z of zero, so with an orthographic camera the returned z equals
    /// the camera's own; the caller discards it.
    /// </summary>
    public static Vector3 GetMouseWorldPositionWithZ(Vector3 screenPosition, Camera worldCamera) {
        Vector3 worldPosition = worldCamera.ScreenToWorldPoint(screenPosition);
        return worldPosition;
    }

    /// <summary>
    /// Each cost method checks every amount before subtracting any, so a shortfall leaves the bag
    /// untouched. A small home costs 15 wood and 20 stone, so 16 wood and 25 stone leave 1 and 5.
    /// </summary>
    public bool SmallHouseCost() {
            if(Wood.itemHeld >= 15 && Stone.itemHeld >= 20) {
            Wood.itemHeld -= 15;
            Stone.itemHeld -= 20;
            // InventoryUpdate also drops items whose count reached zero and rebuilds the slots.
            inventoryManager.InventoryUpdate();
            return true;
        }else {
            return false; 
        }
    }
    /// <summary>
    /// A middle home costs 200 wood and 200 stone.
    /// </summary>
    public bool MiddleHouseCost() {
            if(Wood.itemHeld >= 200 && Stone.itemHeld >= 200) {
            Wood.itemHeld -= 200;
            Stone.itemHeld -= 200;
            inventoryManager.InventoryUpdate();
            return true;
        }else {
            return false; 
        }
    }
    /// <summary>
    /// A craft table costs 10 each of wood, stone and metal.
    /// </summary>
    public bool CraftTableCost() {
        if (Wood.itemHeld >= 10 && Stone.itemHeld >= 10 && Metal.itemHeld >= 10) {
            Wood.itemHeld -= 10;
            Stone.itemHeld -= 10;
            Metal.itemHeld -= 10;
            inventoryManager.InventoryUpdate();
            return true;
        }
        else {
            return false;
        }
    }
    /// <summary>
    /// A locker costs 100 wood plus 10 stone and 10 metal.
    /// </summary>
    public bool LockerCost() {
        if (Wood.itemHeld >= 100 && Stone.itemHeld >= 10 && Metal.itemHeld >= 10) {
            Wood.itemHeld -= 100;
            Stone.itemHeld -= 10;
            Metal.itemHeld -= 10;
            inventoryManager.InventoryUpdate();
            return true;
        }
        else {
            return false;
        }
    }
}
