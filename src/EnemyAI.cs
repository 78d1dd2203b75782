/*
 * Runs one animal or enemy: wandering between patrol points, health with a slider and damage
 * popup, death with loot and a timed respawn, and taming progress. Other scripts call in. Magic
 * attacks call TakeDamage, Feed calls Tame, and the follow and chase scripts call
 * EnemyDirectionDetermine and set startChase so wandering pauses. Once isTamed is true, Update
 * stops wandering, and taming enables the isTamedAnimal component.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class EnemyAI : MonoBehaviour
{
    public GameObject FeedBtn;
    private isTamedAnimal isTamedAnimalScript;

    public int tameMaxBlood = 100;
    public AnimalTameBar animalTameBar;
    public Messages messages;
    public Blood blood;
    public GameObject loot;
    public int tameBlood;
    public int tameOneTime;
    public bool isTamed;
    private Rigidbody2D rbody;
    public float speed;
    private Animator animator;
    
    /// <summary>
    /// Seconds still to linger at a reached patrol spot before picking the next.
    /// </summary>
    private float waitTime;
    public float startWaitTime;
    public Transform[] moveSpots;
    /// <summary>
    /// World positions copied from moveSpots in Awake, because the marker objects are destroyed
    /// right after.
    /// </summary>
    private Vector2[] innerSpot;
    private int randomSpot;
    /// <summary>
    /// True while touching any non-Ray collider; it makes AutoMovement pick a fresh spot every
    /// frame.
    /// </summary>
    private bool HitStop;

    public float RespawnTime;
    
    private string DamagePopupText;
    public GameObject DamagePopup;

    public int maxHealth;
    private int currentHealth;
    
    public bool startChase;

    void Start()
    {
        isTamedAnimalScript = GetComponent<isTamedAnimal>();

        if (animalTameBar)
        {
            animalTameBar.SetMaxTameBlood(tameMaxBlood);
        }
        currentHealth = maxHealth;
        blood.SetMaxHealth(maxHealth);
    }

    /// <summary>
    /// Awake runs before Start, so patrol points, Rigidbody and Animator are ready before any other
    /// script drives this one.
    /// </summary>
    void Awake()
    {
        waitTime = startWaitTime;
        rbody = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
        innerSpot = new Vector2[moveSpots.Length];
        for (int i = 0; i < moveSpots.Length; i++)
        {
            innerSpot[i] = moveSpots[i].position;

            Destroy(moveSpots[i].gameObject);
        }
        
        // Integer Random.Range excludes its upper bound, giving an index from 0 to Length-1.
        randomSpot = Random.Range(0, innerSpot.Length);
    }
    
    void Update()
    {
        // At zero or below, Die deactivates the object, and Respawn is scheduled RespawnTime
        // seconds later.
        if (currentHealth <= 0)
        {
            Die();
            Invoke("Respawn",RespawnTime);
        }

        // Wandering only happens while untamed and not chased; otherwise other scripts control
        // movement and facing.
        if (isTamed == false && startChase == false)
        {
            EnemyDirectionDetermine(innerSpot[randomSpot]);
            AutoMovement();
        }
        
    }

    public void TakeDamage(int damage)
    {
        currentHealth -= damage;
        // The popup shows the damage dealt, not the remaining health.
        DamageText(damage);
        blood.SetHealth(currentHealth);
    }

    /// <summary>
    /// Shows the hit as text, e.g. 15 becomes "-15", and hides it 0.38 seconds later through
    /// Invoke.
    /// </summary>
    void DamageText(int damage)
    {
        DamagePopup.SetActive(true);
        DamagePopupText = damage.ToString();
        DamagePopup.GetComponent<TextMeshProUGUI>().text = "-"+DamagePopupText;
        Invoke("DamageTextDisactive",0.38f);
    }

    void DamageTextDisactive()
    {
        DamagePopup.SetActive(false);
    }

    void Die()
    {
        // A tamed animal (isTamedAnimal enabled) is destroyed; Destroy takes effect later in the
        // frame, so loot still spawns and the object is still deactivated below.
        if (gameObject.GetComponent<isTamedAnimal>().enabled)
        {
            Destroy(gameObject);
        }

        Instantiate(loot, transform.position, Quaternion.identity);

        gameObject.SetActive(false);

    }

    void Respawn()
    {
        gameObject.SetActive(true);
        // Full health and zero tame progress, so a respawned animal must be tamed again from
        // scratch.
        currentHealth = maxHealth;
        blood.SetHealth(currentHealth);
        tameBlood = 0;
        if (animalTameBar)
        {
            animalTameBar.SetTameBlood(tameBlood);
        }
    }
    void AutoMovement()
    {
        // The step toward the spot happens before the HitStop test, so a blocked frame still
        // moves.
        transform.position = Vector2.MoveTowards(transform.position, innerSpot[randomSpot], speed * Time.deltaTime);

        if (HitStop)
        {
            randomSpot = Random.Range(0, innerSpot.Length);
            return;
        }
        
        // Within 0.2 units counts as arrived: it waits startWaitTime, then picks a random spot,
        // which can be the same one.
        if (Vector2.Distance(transform.position, innerSpot[randomSpot]) < 0.2f)
        {
            if (waitTime <= 0)
            {
               randomSpot = Random.Range(0, innerSpot.Length);
               waitTime = startWaitTime;
            }
            else
            {
                waitTime -= Time.deltaTime;
            }
        }
        
    }
    /// <summary>
    /// Sets animator flags. isMoving is false when speed is not positive or the target equals this
    /// position. Facing follows the x difference, and an equal x keeps the previous facing.
    /// </summary>
    public void EnemyDirectionDetermine(Vector3 target)
    {
        if (speed > 0 && transform.position != target)
        {
            animator.SetBool("isMoving", true);

            if (target.x > transform.position.x)
            {
                animator.SetBool("faceLeft", false);
                animator.SetBool("faceRight", true);
            }
            else if (target.x < transform.position.x)
            {
                animator.SetBool("faceRight", false);
                animator.SetBool("faceLeft", true);
            }
        }
        else
        {
            animator.SetBool("isMoving", false);
        }
    }
    
    void OnCollisionEnter2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("Ray"))
        {
            // Touching the Ray object freezes X and Y so the player cannot shove the animal; any
            // other collision sets HitStop.
            rbody.constraints |= RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY;
        }
        else
        {
            HitStop = true;
        }
    }
    void OnCollisionExit2D(Collision2D other)
    {
        if (other.gameObject.CompareTag("Ray"))
        {
            // Removes the two freeze flags added on enter by subtracting them from the current
            // constraints.
            rbody.constraints = (RigidbodyConstraints2D)(rbody.constraints - (RigidbodyConstraints2D.FreezePositionX | RigidbodyConstraints2D.FreezePositionY));
        }
        else
        {
            HitStop = false;
        }
    }

    public void Tame()
    {
        // With tameOneTime 20 and tameMaxBlood 100, the fifth call reaches 100 and tames.
        tameBlood += tameOneTime;
        animalTameBar.SetTameBlood(tameBlood);
        if (tameBlood >=tameMaxBlood)
        {
            isTamed = true;
            FeedBtn.SetActive(false);
            messages.SetText("Tame Successfully");
            isTamedAnimalScript.enabled = true;
        }
    }
}
