/*
 * Works the same as FiringMagic. It damages every EnemyAI collider within attackRange of
 * attackPoint on enemyLayers once every startTimeBtwAttack seconds, and the first hit lands at
 * once when timeBtwAttack starts at 0 or below.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;

public class LightingMagic : MonoBehaviour
{
    public int attackDamage;
    
    public Transform attackPoint;
    public float attackRange = 0.5f;
    public LayerMask enemyLayers;
 
    public float timeBtwAttack;
    public float startTimeBtwAttack;
    
    
    
    void Update()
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
    
    void Attack()
    {
        
        // Each collider found on enemyLayers is expected to carry an EnemyAI.
        Collider2D[] hitEnemys = Physics2D.OverlapCircleAll(attackPoint.position, attackRange, enemyLayers);

        foreach (var enemy in hitEnemys)
        {
            enemy.GetComponent<EnemyAI>().TakeDamage(attackDamage);
        }
        
    }
    
    void OnDrawGizmosSelected()
    {
        if (attackPoint == null)
            return;

        Gizmos.DrawWireSphere(attackPoint.position, attackRange);
    }
    //Gizmos to see attack range in scene view
    
}
