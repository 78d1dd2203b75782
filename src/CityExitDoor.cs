/*
 * Teleports ray to cityExitPosition whenever a Ray-tagged collider enters this trigger, with no
 * key check.
 */
using UnityEngine;
using UnityEngine.Serialization;


public class CityExitDoor : MonoBehaviour
{
    public GameObject ray;
    public Transform cityExitPosition;
    
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.CompareTag("Ray"))
        {
            ray.transform.position = cityExitPosition.position;
        }
    }
}
