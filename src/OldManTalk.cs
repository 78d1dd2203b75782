/*
 * Pressing T, polled each frame, opens the teaching panel and hides the text box; public handlers
 * hide the panel and the question-mark object.
 */
using UnityEngine;
using UnityEngine.UI;

public class OldManTalk : MonoBehaviour
{
    public GameObject TeachUI;
    public GameObject textBox;
    public GameObject questionMark;

    void Update()
    {
        TeachTrigger();
    }

    private void TeachTrigger()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            TeachUI.SetActive(true);
            textBox.SetActive(false);
        }
    }

    public void TeachUIClose()
    {
        TeachUI.SetActive(false);
    }
    public void QuestionMarkClose()
    {
        questionMark.SetActive(false);
    }

}
