/*
 * A spawned taming effect. On a cooldown it adds tameValue to the tameBlood of every EnemyAI in
 * range and marks the animal tamed once it reaches tameMaxBlood, enabling isTamedAnimal as
 * EnemyAI.Tame does. It requests its own destruction two seconds out.
 */
using Cinemachine;
using UnityEngine;
using UnityEngine.UI;

public class MagicStone : MonoBehaviour
{
    public int tameValue;

    public Transform attackPoint;
    public float attackRange = 0.5f;
    public LayerMask enemyLayers;
 
    public float timeBtwAttack;
    public float startTimeBtwAttack;
    
    void Update()
    {
        if (timeBtwAttack<=0)
        {
            Tame();
            timeBtwAttack = startTimeBtwAttack;
        }
        else
        {
            timeBtwAttack -= Time.deltaTime;
        }

        // Destruction is requested with a 2-second delay each frame.
        Destroy(gameObject, 2f);
    }
    
    void Tame()
    {
        
        Collider2D[] hitEnemys = Physics2D.OverlapCircleAll(attackPoint.position, attackRange, enemyLayers);

        foreach (var enemy in hitEnemys)
        {
            enemy.GetComponent<EnemyAI>().tameBlood += tameValue;
            enemy.GetComponent<EnemyAI>().animalTameBar.SetTameBlood(enemy.GetComponent<EnemyAI>().tameBlood);
            // With tameValue 30 and tameMaxBlood 100, an animal at 80 goes to 110 and is tamed.
            if (enemy.GetComponent<EnemyAI>().tameBlood >= enemy.GetComponent<EnemyAI>().tameMaxBlood)
            {
                enemy.GetComponent<EnemyAI>().isTamed = true;
                enemy.GetComponent<EnemyAI>().messages.SetText("Tame Successfully");

                enemy.GetComponent<isTamedAnimal>().enabled = true;
            }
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
