using UnityEngine;

/// <summary>
/// Shows the info panel while the player is inside the trigger and hides it on leaving.
/// </summary>
public class InformationPopup : MonoBehaviour
{
    public GameObject Info;

    /// <summary>
    /// Stay is used instead of Enter, so the panel is shown again if something else hides it while
    /// the player remains.
    /// </summary>
    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Ray"))
        {
            Info.SetActive(true);
        }
        
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Ray"))
        {
            Info.SetActive(false);
        }
    }
    
}
