/*
 * Teleports ray to cityEnterPosition when a Ray-tagged collider enters this trigger, but only
 * while CityKeyBtn is itself active (activeSelf ignores parents).
 */
using UnityEngine;

public class CityEnterDoor : MonoBehaviour
{
    public GameObject ray;
    public Transform cityEnterPosition;

    public GameObject CityKeyBtn;
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Ray"))
        {
            if (CityKeyBtn.activeSelf)
            {
                ray.transform.position = cityEnterPosition.position;
            }
        }
    }
}
