/*
 * Removes its GameObject secondsToDestroy seconds after it starts.
 */
using UnityEngine;

public class DestroyInSeconds : MonoBehaviour
{
    [SerializeField] private float secondsToDestroy;
    
    void Start()
    {
        Destroy(gameObject, secondsToDestroy);
    }
    
}
