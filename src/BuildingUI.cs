/*
 * Builds one button per building type from a hidden template child, spacing them 290 units apart,
 * and links each button to the building manager. Clicking a button selects its type and turns on
 * only that button's child named selected. ResetSelected clears both the manager's selection and
 * every highlight.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BuildingUI : MonoBehaviour
{
    [SerializeField] public List<BuildingTypeSO> buildingTypeSOList;
    [SerializeField] private BuildingManager buildingManager;
    private Dictionary<BuildingTypeSO,Transform> buildingBtnDictionary;
    private Animator animator;
    private void Awake() {
        // The template must be a direct child named BuildingBtn; it is hidden so that only the
        // clones show.
        Transform buildingBtnTemplate = transform.Find("BuildingBtn");
        buildingBtnTemplate.gameObject.SetActive(false);
        buildingBtnDictionary = new Dictionary<BuildingTypeSO, Transform>();
        int index = 0;
        foreach (BuildingTypeSO buildingTypeSO in buildingTypeSOList) {
            Transform btnTransform = Instantiate(buildingBtnTemplate, transform);
            btnTransform.gameObject.SetActive(true);
            // Offsets add to the template's own position, so the third type (index 2) sits 580
            // units to its right.
            btnTransform.GetComponent<RectTransform>().anchoredPosition += new Vector2(index * 290,0);
            btnTransform.Find("Image").GetComponent<Image>().sprite = buildingTypeSO.sprite;
            // foreach gives each iteration its own loop variable, so each button's delegate
            // selects its own type.
            btnTransform.GetComponent<Button>().onClick.AddListener(delegate () {
                buildingManager.SetAcitveBuildingType(buildingTypeSO);
                UpdateSelectedVisual();
            });
            // A type listed twice gets two buttons, but the map keeps only the last one.
            buildingBtnDictionary[buildingTypeSO] = btnTransform;

            index++;
        }
    }
    private void Start() {
        animator = GetComponent<Animator>();
    }
    private void UpdateSelectedVisual() {
        foreach(BuildingTypeSO buildingTypeSO in buildingBtnDictionary.Keys) {
            buildingBtnDictionary[buildingTypeSO].Find("selected").gameObject.SetActive(false);
        }
        BuildingTypeSO activeBuildingType = buildingManager.GetActiveBuildingType();
        // The active type must be a key here; buttons set their own type just before calling this.
        buildingBtnDictionary[activeBuildingType].Find("selected").gameObject.SetActive(true);
    }
    public void ResetSelected() {
        buildingManager.SetAcitveBuildingType(null);
        foreach (BuildingTypeSO buildingTypeSO in buildingBtnDictionary.Keys) {
            buildingBtnDictionary[buildingTypeSO].Find("selected").gameObject.SetActive(false);
        }
    }
}
