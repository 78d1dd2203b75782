/*
 * Shows or hides the building panel; BuildingManager clears isOpen when a placement closes the
 * panel.
 */
using UnityEngine;

public class ConstructionBtn : MonoBehaviour
{
    public GameObject BuildingUI;
    public bool isOpen = false;
    public void OpenBuildingUI() {
        isOpen = !isOpen;
        BuildingUI.SetActive(isOpen);
    }
}
