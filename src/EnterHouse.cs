/*
 * Moves the player into a house when T is pressed. It zooms the Cinemachine camera to orthographic
 * size 6, confines it to HouseCameraConfiner and teleports ray to EnterPosition. All references
 * are found by object name in Start, so those scene objects must exist. AnimalPressButton watches
 * the same confiner to bring a following animal inside.
 */
using Cinemachine;
using UnityEngine;

public class EnterHouse : MonoBehaviour
{
    public GameObject virtualCamera;
    public GameObject newConfiner;
    
    public CinemachineVirtualCamera cinemachineVirtualCamera;
    public CinemachineConfiner confiner;
    
    public GameObject ray;
    public Transform HouseEnterPosition;
    
    
    void Start()
    {
        virtualCamera = GameObject.Find("Main Camera");
        newConfiner = GameObject.Find("HouseCameraConfiner");

        GameObject CMCamera = GameObject.Find("CM vcam1");
        cinemachineVirtualCamera = CMCamera.GetComponent<CinemachineVirtualCamera>();
        confiner = CMCamera.GetComponent<CinemachineConfiner>();
        
        ray = GameObject.Find("ray");

        GameObject Enter = GameObject.Find("EnterPosition");
        HouseEnterPosition = Enter.GetComponent<Transform>();
    }


    void Update()
    {
        //EnterTheHouse
        if (Input.GetKeyDown(KeyCode.T))
        {
            // Smaller orthographic size than the outdoor 8 set by ExitHouse, so the view is zoomed
            // in indoors.
            cinemachineVirtualCamera.m_Lens.OrthographicSize = 6;
            // Assigning this exact collider is what AnimalPressButton compares against to detect
            // entry.
            confiner.m_BoundingShape2D = newConfiner.GetComponent<Collider2D>();

            ray.transform.position = HouseEnterPosition.position;
        }
        
        
    }
    
}
