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
        // A second call within two seconds drops the earlier hide, so the newer text stays two seconds.
        CancelInvoke("SetToFalse");
        Invoke("SetToFalse", 2f);
    }

    private void SetToFalse()
    {
        gameObject.SetActive(false);
    }
}
