/*
 * Same as ExitHouse for the second house. On T it sets orthographic size 8, clears the confiner so
 * the camera is unbounded, and teleports ray to ExitPosition2, found by name in Start.
 */
using Cinemachine;
using UnityEngine;

public class ExitHouse2 : MonoBehaviour
{
    public GameObject virtualCamera;
    
    public CinemachineVirtualCamera cinemachineVirtualCamera;
    public CinemachineConfiner confiner;
    
    public GameObject ray;
    public Transform HouseExitPosition;
    
    
    void Start()
    {
        virtualCamera = GameObject.Find("Main Camera");

        GameObject CMCamera = GameObject.Find("CM vcam1");
        cinemachineVirtualCamera = CMCamera.GetComponent<CinemachineVirtualCamera>();
        confiner = CMCamera.GetComponent<CinemachineConfiner>();
        
        ray = GameObject.Find("ray");

        GameObject Exit = GameObject.Find("ExitPosition2");
        HouseExitPosition = Exit.GetComponent<Transform>();
    }


    void Update()
    {
        //ExitTheHouse
        if (Input.GetKeyDown(KeyCode.T))
        {
            cinemachineVirtualCamera.m_Lens.OrthographicSize = 8;
            // Clearing the shape also tells AnimalPressButton the player is outdoors again.
            confiner.m_BoundingShape2D = null;
            
            ray.transform.position = HouseExitPosition.position;
        }
        
        
    }
}
