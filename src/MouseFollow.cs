/*
 * While the building manager has an active building type, moves this sprite to the mouse's world
 * position each frame and shows that type's sprite; otherwise the object stays where it last was.
 */
using UnityEngine;

public class MouseFollow : MonoBehaviour
{   
    public BuildingManager buildingManager;
    private BuildingTypeSO building;

    void Update()
    { 
        if(buildingManager.GetActiveBuildingType())
        {
            building = buildingManager.GetActiveBuildingType();
            GetComponent<SpriteRenderer>().sprite = building.sprite;
            Vector2 mouseposition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector2(mouseposition.x, mouseposition.y);
        }
    }
}
