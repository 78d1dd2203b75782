/*
 * Shows or hides the bag panel on each call by flipping a private open flag.
 */
using UnityEngine;

public class BagController : MonoBehaviour
{
    public GameObject myBag;
    private bool isOpen = false;
    public void OpenMyBag()
    {
        isOpen = !isOpen;
        myBag.SetActive(isOpen);
    }
}
