/*
 * Same as EnterHouse for the second house. On T it sets orthographic size 6, confines the camera
 * to HouseCameraConfiner2 and teleports ray to EnterPosition2, all found by name in Start.
 * AnimalPressButton also recognises this confiner as being indoors.
 */
using Cinemachine;
using UnityEngine;

public class EnterHouse2 : MonoBehaviour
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
        newConfiner = GameObject.Find("HouseCameraConfiner2");

        GameObject CMCamera = GameObject.Find("CM vcam1");
        cinemachineVirtualCamera = CMCamera.GetComponent<CinemachineVirtualCamera>();
        confiner = CMCamera.GetComponent<CinemachineConfiner>();
        
        ray = GameObject.Find("ray");

        GameObject Enter = GameObject.Find("EnterPosition2");
        HouseEnterPosition = Enter.GetComponent<Transform>();
    }


    void Update()
    {
        //EnterTheHouse
        if (Input.GetKeyDown(KeyCode.T))
        {
            cinemachineVirtualCamera.m_Lens.OrthographicSize = 6;
            // This collider is the second of the two that AnimalPressButton treats as indoors.
            confiner.m_BoundingShape2D = newConfiner.GetComponent<Collider2D>();

            ray.transform.position = HouseEnterPosition.position;
        }
        
        
    }
    
}
