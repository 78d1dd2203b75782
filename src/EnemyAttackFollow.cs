/*
 * Makes an enemy chase and attack the Ray-tagged player. Within startChaseDistance it moves toward
 * the target until stopDistance, then counts down a cooldown and damages every PlayerController in
 * attackRange of attackPoint on RayLayers. It sets EnemyAI.startChase so EnemyAI's own wandering
 * pauses while chasing, and faces the enemy toward the player through EnemyDirectionDetermine.
 */
using UnityEngine;
using Random = UnityEngine.Random;

public class EnemyAttackFollow : MonoBehaviour
{
    public EnemyAI enemyAI;
    public float speed;
    public float stopDistance;
    public float startChaseDistance;
    public float attackRange = 0.5f;
    public int attackDamage;

    public float timeBtwAttack;
    public float startTimeBtwAttack;
    public Transform attackPoint;
    public PlayerController playercontroller;

    private Animator animator;
    
    private Transform target;
    
    public LayerMask RayLayers;
    
    void Start()
    {
        enemyAI = gameObject.GetComponent<EnemyAI>();
        playercontroller = GameObject.Find("ray").GetComponent<PlayerController>();
        target = GameObject.FindGameObjectWithTag("Ray").GetComponent<Transform>();

        animator = GetComponent<Animator>();

    }

    void Update()
    {
        // With startChaseDistance 5 and stopDistance 1: at 3 units it moves and flags a chase, at
        // 0.8 it attacks, and at 6 it releases the chase.
        if (Vector2.Distance(gameObject.transform.position, target.position) < startChaseDistance)
        {
            if (Vector2.Distance(gameObject.transform.position, target.position) > stopDistance)
            {
                enemyAI.startChase = true;
                gameObject.transform.position = Vector2.MoveTowards(gameObject.transform.position, target.position,
                    speed * Time.deltaTime);
            }
            else
            {
                attackInSeconds();
            }
            
            enemyAI.EnemyDirectionDetermine(target.position);
        }
        else
        {
            enemyAI.startChase = false;
        }
    }

    void OnDrawGizmosSelected()
    {
        if (attackPoint == null)
            return;

        Gizmos.DrawWireSphere(attackPoint.position, attackRange);
    }

    /// <summary>
    /// The countdown only ticks while in attack range. The first hit lands at once if timeBtwAttack
    /// starts at 0 or below, then one every startTimeBtwAttack seconds.
    /// </summary>
    public void attackInSeconds()
    {
        if (timeBtwAttack<=0)
        {
            Attack();
            timeBtwAttack = startTimeBtwAttack;
        }
        else
        {
            timeBtwAttack -= Time.deltaTime;
        }

    }
    public void Attack()
    {
        Collider2D[] hitRays = Physics2D.OverlapCircleAll(attackPoint.position, attackRange, RayLayers);

        foreach (var ray in hitRays)
        {
            // Every collider found on RayLayers is expected to carry a PlayerController.
            ray.GetComponent<PlayerController>().TakeDamage(attackDamage);
        }
    }
}
