/*
 * Tracks two tutorial missions by polling every frame. Building the small house completes the
 * first, and holding meat in the inventory after that completes the second. Each completion swaps
 * the sentences of the mission dialogue and shows the question mark, and a private flag makes each
 * one fire only once.
 */
using UnityEngine;

public class Mission : MonoBehaviour
{
    public CraftTableScript craftTableScript;
    public Inventory playerInventory; 
    public Item meat;
    public Item Axe;

    public BuildingManager buildingManager;

    public DialogueTrigger missionDialogue;
    public GameObject questionMark;

    private bool MissionOneCompleteBool;
    private bool MissionTwoCompleteBool;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        MissionOneComplete();
        MissionTwoComplete();
    }

    public void MissionOneComplete()
    {
        if(!MissionOneCompleteBool && buildingManager.smallHouseBuilt)
        {
            missionDialogue.dialogue.sentences = new string[]{"Great Job Ray!", "Next, try to get one meat by attacking the animal!", "If you do not know how to attack.", "See [What can I do?]"};
            QuestionMarkOpen();
            MissionOneCompleteBool = true;
        }
    }
    public void MissionTwoComplete()
    {
        // Requires MissionOneCompleteBool, so meat picked up before the house is built only counts
        // once the first mission has fired.
        if(!MissionTwoCompleteBool && MissionOneCompleteBool && playerInventory.itemList.Contains(meat))
        {
            missionDialogue.dialogue.sentences = new string[]{"Great Job Ray!", "Now,", "Have fun in the forest!", "Hope you enjoy the journey!"};
            QuestionMarkOpen();
            MissionTwoCompleteBool = true;
        }
    }
    private void QuestionMarkOpen()
    {
        questionMark.SetActive(true);
    }
}
