using TMPro;
using UnityEngine;

/// <summary>
/// Shows a message for two seconds and then hides its own object.
/// </summary>
public class Messages : MonoBehaviour
{
    public void SetText(string messages)
    {
        gameObject.SetActive(true);
        GetComponent<TextMeshProUGUI>().text = messages;
        // A second call within two seconds schedules another hide, so the newer text can vanish
        // early.
        Invoke("SetToFalse", 2f);
    }

    private void SetToFalse()
    {
        gameObject.SetActive(false);
    }
}
