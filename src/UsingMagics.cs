/*
 * Places a chosen spell at the mouse. A Select method arms one of three prefabs. While one is
 * armed, Update shows the MagicMouse cursor; a left click spawns the prefab at the mouse's world
 * point, a right click cancels, and either click disarms it.
 */
using UnityEngine;

public class UsingMagics : MonoBehaviour
{
    public bool magicIsChosen;
    public GameObject activeMagic;

    public GameObject Firing;
    public GameObject Lighting;
    public GameObject MagicStone;

    public GameObject MagicMouse;
    public GameObject MagicStoneBtn;

    // Update is called once per frame
    void Update()
    {
        if (magicIsChosen)
        {
            MagicMouse.SetActive(true);
            if (Input.GetMouseButtonDown(0))
            {
                Vector3 mousePos = GetMouseWorldPosition();
                GameObject magic = Instantiate(activeMagic, mousePos, Quaternion.identity);
                // Compares the armed prefab reference to decide cleanup. Firing copies last 5
                // seconds and Lighting copies 0.39 seconds. A MagicStone copy stays, but its
                // button is destroyed, so the stone can't be selected again through it.
                if (activeMagic == Firing)
                {
                    Destroy(magic, 5f);
                }
                else if (activeMagic == Lighting)
                {
                    Destroy(magic, 0.39f);
                }
                else if (activeMagic == MagicStone)
                {
                    Destroy(MagicStoneBtn);
                }
                
                activeMagic = null;
                magicIsChosen = false;
            }
            else if (Input.GetMouseButtonDown(1))
            {
                activeMagic = null;
                magicIsChosen = false;   
                MagicMouse.transform.position = Vector3.zero;
            }      
        }
        else
        {
            MagicMouse.SetActive(false);
        }
    }
    public void SelectFiring()
    {
        magicIsChosen = true;
        activeMagic = Firing;
    }

    public void SelectLighting()
    {
        magicIsChosen = true;
        activeMagic = Lighting;
    }

    public void SelectMagicStone()
    {
        magicIsChosen = true;
        activeMagic = MagicStone;
    }

    private static Vector3 GetMouseWorldPosition()
    {
        Vector3 vec = GetMouseWorldPositionWithZ(Input.mousePosition, Camera.main);

        // Input.mousePosition has z 0, so ScreenToWorldPoint returns a point on the camera's
        // plane; zeroing z puts the spell on the 2D plane.
        vec.z = 0f;
        return vec;
    }
    public static Vector3 GetMouseWorldPositionWithZ(Vector3 screenPosition, Camera worldCamera)
    {
        Vector3 worldPosition = worldCamera.ScreenToWorldPoint(screenPosition);
        return worldPosition;
    }
}
