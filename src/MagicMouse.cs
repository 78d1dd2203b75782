/*
 * Cursor marker for the active magic. It copies the sprite of the matching circle object and
 * follows the mouse, converted to world coordinates through the main camera. When no magic
 * matches, it keeps its last sprite and position.
 */
using UnityEngine;
using UnityEngine.UI;

public class MagicMouse : MonoBehaviour
{
    public UsingMagics usingMagics;

    public GameObject FiringCircle;
    public GameObject LightingCircle;
    public GameObject MagicStoneCircle;
    
    void Update()
    {
        if (usingMagics.activeMagic == usingMagics.Firing)
        {
            GetComponent<SpriteRenderer>().sprite = FiringCircle.GetComponent<SpriteRenderer>().sprite;
            
            Vector2 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            // Building a Vector2 drops the camera's z, so the marker sits at z = 0.
            transform.position = new Vector2(mPos.x, mPos.y);
        }else if (usingMagics.activeMagic == usingMagics.Lighting)
        {
            GetComponent<SpriteRenderer>().sprite = LightingCircle.GetComponent<SpriteRenderer>().sprite;
            
            Vector2 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector2(mPos.x, mPos.y);
        }else if (usingMagics.activeMagic == usingMagics.MagicStone)
        {
            GetComponent<SpriteRenderer>().sprite = MagicStoneCircle.GetComponent<SpriteRenderer>().sprite;
            
            Vector2 mPos = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = new Vector2(mPos.x, mPos.y);
        }
    }
}
