/*
 * Takes the player out of a house when T is pressed. It restores orthographic size 8, clears the
 * confiner and teleports ray to ExitPosition, with every reference found by object name in Start.
 */
using Cinemachine;
using UnityEngine;

public class ExitHouse : MonoBehaviour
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

        GameObject Exit = GameObject.Find("ExitPosition");
        HouseExitPosition = Exit.GetComponent<Transform>();
    }


    void Update()
    {
        //ExitTheHouse
        if (Input.GetKeyDown(KeyCode.T))
        {
            cinemachineVirtualCamera.m_Lens.OrthographicSize = 8;
            // A null bounding shape frees the camera and is the signal AnimalPressButton uses to
            // move a following animal back outside.
            confiner.m_BoundingShape2D = null;
            
            ray.transform.position = HouseExitPosition.position;
        }
        
        
    }
}
