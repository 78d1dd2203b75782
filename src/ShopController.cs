/*
 * Opens the shop panel on each T press; nothing here closes it.
 */
using UnityEngine;

public class ShopController : MonoBehaviour
{
    public GameObject ShopUI;
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.T))
        {
            ShopUI.SetActive(true); 
        }
    }
    
}
