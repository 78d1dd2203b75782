/*
 * Lets the player make a tamed animal follow the "Ray"-tagged target or stop. After pressFollow,
 * each frame moves the animal toward that target until it is within stopDistance and gives EnemyAI
 * a point to face. It also watches the shared Cinemachine confiner. When the bounding shape
 * becomes one of the two house confiners, or goes back to null, the enemyAI object is moved onto
 * the target so it changes area with it, and inHouse records which side it is on.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.Serialization;

public class AnimalPressButton : MonoBehaviour
{
    public GameObject newConfiner;
    public GameObject newConfiner2;
    public CinemachineConfiner confiner;

    /// <summary>
    /// World-unit gap at which following halts: with 2, the animal stops moving once it is within 2
    /// units of the target.
    /// </summary>
    private float stopDistance = 2f;
    
    private Transform DirectionUseTarget;

    public EnemyAI enemyAI;
    private bool followPressed;
    public float speed;
    
    public GameObject animal;
    public Transform target;
    private Animator animator;

    public bool inHouse;
   
    void Start()
    {
        GameObject VirtualCamera = GameObject.Find("CM vcam1");
        confiner = VirtualCamera.GetComponent<CinemachineConfiner>();

        newConfiner = GameObject.Find("HouseCameraConfiner");
        newConfiner2 = GameObject.Find("HouseCameraConfiner2");
        animator = GetComponent<Animator>();
    }

    
    void Update()
    {
        
        if (followPressed)
        {
            if (inHouse == false)
            {
                // Matches only when an enter-house script has put exactly one of these two
                // colliders on the shared confiner.
                if (confiner.m_BoundingShape2D == newConfiner2.GetComponent<Collider2D>()  || confiner.m_BoundingShape2D == newConfiner.GetComponent<Collider2D>() )
                {
                    enemyAI.gameObject.transform.position = target.gameObject.transform.position;
                    inHouse = true;
                }
            }else if (inHouse)
            {
                // Null is what the exit-house scripts set when leaving, so the animal is brought
                // back outside with the target.
                if (confiner.m_BoundingShape2D == null)
                {
                    enemyAI.gameObject.transform.position = target.gameObject.transform.position;
                    inHouse = false;
                }
            }
            followRay();
        }
    }

    public void pressStop()
    {
        followPressed = false;
        enemyAI.EnemyDirectionDetermine(animal.transform.position);
        
    }

    public void pressFollow()
    {
        // The target is looked up here rather than in Start, so followRay depends on pressFollow
        // having run at least once.
        target = GameObject.FindGameObjectWithTag("Ray").GetComponent<Transform>();
        followPressed = true;
        
    }

    public void followRay()
    {
        if (Vector2.Distance(animal.transform.position, target.position) > stopDistance)
        {
            // While farther than stopDistance, the animal steps toward the target at speed units
            // per second and faces it.
            DirectionUseTarget = target;
            animal.transform.position = Vector2.MoveTowards(animal.transform.position, target.position, speed * Time.deltaTime);
            

        }
        else
        {
            // Within range the animal's own position is passed, which EnemyDirectionDetermine
            // reads as no movement when it equals enemyAI's position.
            DirectionUseTarget = animal.transform;
        }
        enemyAI.EnemyDirectionDetermine(DirectionUseTarget.position);
        
        
    }
}
