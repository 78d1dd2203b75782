/*
 * Covers the opening story: a dialogue typed out sentence by sentence that then hands over to the
 * starter panels, and the old man's missions, whose dialogue lines and question mark follow the
 * small house being built and meat reaching the bag. Pressing T opens his teaching panel.
 */
using UnityEngine;
using Xunit;

public class StoryTests : GameTest
{
    [Fact]
    public void DialogueTypesEachSentenceThenOpensTheStarterPanels()
    {
        World.Clear("StarterScene");
        GameObject box = Make("Dialogue");
        DialogueManager manager = box.AddComponent<DialogueManager>();
        manager.nameText = Label(box);
        manager.dialogueText = Label(box);
        manager.textBox = Hidden("TextBox", box);
        manager.animator = box.AddComponent<Animator>();
        GameObject panel1 = Make("Panel1", box), panel2 = Hidden("Panel2", box), enter = Hidden("Enter", box);
        Set(manager, "panel1", panel1);
        Set(manager, "panel2", panel2);
        Set(manager, "enter", enter);
        DialogueTrigger trigger = box.AddComponent<DialogueTrigger>();
        trigger.dialogue = new Dialogue { name = "Old Man", sentences = new[] { "Hi", "Go" } };
        box.SetActive(true);
        Frames();

        trigger.TriggerDialogue();
        Assert.True(manager.textBox.activeSelf && manager.animator.GetBool("isOpen"));
        // The first letter shows at once and "Hi" is complete one frame later; "Go" below is given
        // two frames.
        Assert.Equal(("Old Man", "H"), (manager.nameText.text, manager.dialogueText.text));
        Frames();
        Assert.Equal("Hi", manager.dialogueText.text);
        manager.DisplayNextSentence();
        Frames(2);
        Assert.Equal("Go", manager.dialogueText.text);
        manager.DisplayNextSentence();
        // Ending the last sentence closes the text box and panel1 at once; panel2 stays hidden for
        // 7 frames, 1.75 s, and opens on the 8th.
        Assert.False(manager.textBox.activeSelf || panel1.activeSelf);
        Seconds(1.75f);
        Assert.False(panel2.activeSelf);
        Frames();
        Assert.True(panel2.activeSelf);

        // On the second run, the end of the dialogue turns on the enter object.
        trigger.TriggerDialogue();
        manager.DisplayNextSentence();
        Assert.False(enter.activeSelf);
        manager.DisplayNextSentence();
        Assert.True(enter.activeSelf);
    }

    [Fact]
    public void MissionsChangeTheOldMansDialogueAndHeTeachesOnT()
    {
        Canvas();
        GameObject builder = Make("Builder");
        builder.AddComponent<AudioSource>();
        BuildingManager building = builder.AddComponent<BuildingManager>();
        Set(building, "BuildingUI", Hidden("UI", builder));
        building.buildingMouse = Hidden("Mouse", builder);
        GameObject man = Make("OldMan");
        Mission mission = man.AddComponent<Mission>();
        mission.buildingManager = building;
        mission.playerInventory = bag;
        mission.meat = Item("Meat");
        mission.missionDialogue = man.AddComponent<DialogueTrigger>();
        mission.missionDialogue.dialogue = new Dialogue { sentences = new[] { "Build a small house" } };
        mission.questionMark = Hidden("QuestionMark", man);
        OldManTalk talk = man.AddComponent<OldManTalk>();
        talk.TeachUI = Hidden("Teach", man);
        talk.textBox = Make("TextBox", man);
        talk.questionMark = mission.questionMark;
        builder.SetActive(true);
        man.SetActive(true);
        Frames();
        // With no house built yet, no question mark shows.
        Assert.False(mission.questionMark.activeSelf);

        building.smallHouseBuilt = true;
        Frames();
        // Building the small house rewrites sentence 1 and shows the question mark; meat in the
        // bag later rewrites sentence 2.
        Assert.Equal("Next, try to get one meat by attacking the animal!", mission.missionDialogue.dialogue.sentences[1]);
        Assert.True(mission.questionMark.activeSelf);
        talk.QuestionMarkClose();
        Assert.False(mission.questionMark.activeSelf);
        bag.itemList.Add(mission.meat);
        Frames();
        Assert.Equal("Have fun in the forest!", mission.missionDialogue.dialogue.sentences[2]);
        Assert.True(mission.questionMark.activeSelf);

        Input.Press(KeyCode.T);
        // T opens the teaching panel and hides the text box, which started active.
        Frames();
        Assert.True(talk.TeachUI.activeSelf);
        Assert.False(talk.textBox.activeSelf);
        talk.TeachUIClose();
        Assert.False(talk.TeachUI.activeSelf);
    }
}
