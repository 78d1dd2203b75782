/*
 * Shows or hides one target object, either directly or as a toggle.
 */
using UnityEngine;

public class OpenGameObject : MonoBehaviour
{
    public GameObject Agameobject;
    private bool isOpen;

    public void Open()
    {
        Agameobject.SetActive(true);
    }

    public void Close()
    {
        Agameobject.SetActive(false);
    }

    /// <summary>
    /// isOpen starts false and changes only here, so Open and Close do not affect which way the
    /// next toggle goes.
    /// </summary>
    public void OpenAndClose()
    {
        isOpen = !isOpen;
        Agameobject.SetActive(isOpen);
    }
}
