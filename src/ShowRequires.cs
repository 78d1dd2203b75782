/*
 * Shows a building's requirement text while the mouse is over its button. The text is picked by
 * the sprite name of the button's child Image, from four strings set in the inspector. A sprite
 * with any other name shows the panel with whatever text it held before.
 */
using TMPro;
using UnityEngine;
using UnityEngine.UI;

public class ShowRequires : MonoBehaviour
{
    [SerializeField] private GameObject Information;

    [TextArea] public string SmallHomeRequirements;
    [TextArea] public string MiddleHomeRequirements;
    [TextArea] public string CraftTableRequirements;
    [TextArea] public string LockerRequirements;

    private string imageName;
    public void OnMouseOver() {
        // Needs a direct child named Image with a sprite, and compares that sprite asset's name.
        imageName = gameObject.transform.Find("Image").GetComponent<Image>().sprite.name;
        Information.SetActive(true);
        if(imageName == "SmallHome") {
            //small house information at here
            Information.GetComponentInChildren<TextMeshProUGUI>().text = SmallHomeRequirements;
        }else if(imageName == "MiddleHome") {
            //middle house informaion at here
            Information.GetComponentInChildren<TextMeshProUGUI>().text = MiddleHomeRequirements;
        }else if(imageName == "CraftTable") {
            Information.GetComponentInChildren<TextMeshProUGUI>().text = CraftTableRequirements;
        }else if(imageName == "Locker") {
            Information.GetComponentInChildren<TextMeshProUGUI>().text = LockerRequirements;
        }
    }
    public void OnMouseExit() {
        // Hiding leaves the text as it is, and the next hover overwrites it.
        Information.SetActive(false);
    }
}
