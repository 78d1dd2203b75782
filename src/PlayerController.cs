/*
 * Drives the player character each frame: it chooses walk or run speed, sets velocity from the
 * movement axes and feeds the animator's movement, attack and axe flags. Holding the attack or axe
 * key fires OverlapCircleAll hits around attackPoint, each on its own countdown timer. Axe hits
 * wear down a durability counter that removes the axe at zero. TakeDamage lowers health and the
 * health bar, and at zero RayDie respawns the player with full health and empty item counts.
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
	public Inventory mybag;
    public InventoryManager inventoryManager;
    public Transform RespawnPosition;

    public GameObject LowBloodInfo;
	public GameObject DiedInfo;

    public AudioSource HealAudio;
    public AudioSource takeDamageSound;

    private AudioSource walkClip;
	private Vector2 moveDirection;

    public int maxHealth ;
    public int currentHealth;

    public Blood blood;

    private float speed;
    [SerializeField] public float walkSpeed;
    public float runningSpeed;
    private float last_deltaX;
	private float last_deltaY;

    public Transform attackPoint;
	public float attackRange = 0.5f;
	public LayerMask enemyLayers;
	public LayerMask TreeLayers;
	public int attackDamage ;

	public float timeBtwAttack ;
	public float startTimeBtwAttack ;

	public float timeBtwAxe ;
	public float startTimeBtwAxe ;

	private Rigidbody2D rbody;
	public Animator animator;

	public GameObject AxeBtn;
	public int currentAxeHealth;
	public int maxAxeHealth;
	
    void Awake()
    {
        rbody = GetComponent<Rigidbody2D>();
        animator = GetComponent<Animator>();
		walkClip = GetComponent<AudioSource>();
	}

	private void Start()
	{
        inventoryManager = GameObject.Find("MainCanvas").GetComponent<InventoryManager>();

        // Cooldowns start full, so the first attack or axe swing lands only after the key has been
        // held for the start time.
        timeBtwAttack = startTimeBtwAttack;
		timeBtwAxe = startTimeBtwAxe;

		currentAxeHealth = maxAxeHealth;
		currentHealth = maxHealth;
		blood.SetMaxHealth(maxHealth);
	}

	void Update()
	{
		// Runs first so that health above maxHealth is clamped before the rest of the frame.
		BloodExceed();

        if (Input.GetKey(KeyCode.LeftShift))
		{
			speed = runningSpeed;
		}
		else
		{
			speed = walkSpeed;
		}

		// isMoving is still last frame's value here, since it is set further down, so attacking is
		// blocked while walking. The timer counts down only while the button is held; for example,
		// startTimeBtwAttack 0.5 gives one hit about every half second of holding.
		if (Input.GetButton("attack") && !animator.GetBool("isMoving"))
		{
			animator.SetBool("isAttacking", true);
		
			if (timeBtwAttack <= 0)
			{
				Attack();
				timeBtwAttack = startTimeBtwAttack;
			}
			else
			{
				timeBtwAttack -= Time.deltaTime;
			}
			
		}
		else
		{
			animator.SetBool("isAttacking", false);
		}

		if (Input.GetKey("f") && !animator.GetBool("isMoving") && animator.GetBool("havingAxe"))
		{
			animator.SetBool("usingAxe", true);
		
			if (timeBtwAxe <= 0)
			{
				AxeAttack();
				timeBtwAxe = startTimeBtwAxe;
			}
			else
			{
				timeBtwAxe -= Time.deltaTime;
			}
		}
		else
		{
			animator.SetBool("usingAxe", false);
		}

		float x_direction = Input.GetAxisRaw("Horizontal");
        float y_direction = Input.GetAxisRaw("Vertical");

		// Normalizing keeps diagonal speed equal to straight speed: input (1, 1) becomes about
		// (0.707, 0.707).
		moveDirection = new Vector2(x_direction, y_direction).normalized;	
		rbody.velocity = new Vector2(moveDirection.x, moveDirection.y) * speed;

		// The last nonzero direction is kept so the idle animation keeps facing the way the player
		// last moved.
		if (Mathf.Abs(x_direction) > Mathf.Epsilon || Mathf.Abs(y_direction) > Mathf.Epsilon)
		{
			last_deltaX = x_direction;
			last_deltaY = y_direction;

			animator.SetBool("isMoving", true);
		}
		else
		{
			animator.SetBool("isMoving", false);
		}

		animator.SetFloat("deltaX", last_deltaX);
		animator.SetFloat("deltaY", last_deltaY);
	}


	private void Footstep()
	{
		walkClip.Play();
	}

	public void TakeDamage(int damage)
	{
		takeDamageSound.Play();
		currentHealth -= damage;
		blood.SetHealth(currentHealth);
		// RayDie restores currentHealth to maxHealth, so the low-health check below then tests the
		// restored value.
		if (currentHealth <= 0)
		{
			RayDie();
		}

		if (currentHealth <= 50)
		{
			LowBloodInfo.SetActive(true);
		}
	}

	void Attack()
	{
		Collider2D[] hitEnemy = Physics2D.OverlapCircleAll(attackPoint.position, attackRange, enemyLayers);

		foreach(Collider2D enemy in hitEnemy)
		{
			enemy.GetComponent<EnemyAI>().TakeDamage(attackDamage);
		}
	}

	void AxeAttack()
	{
		Collider2D[] hitTrees = Physics2D.OverlapCircleAll(attackPoint.position, attackRange, TreeLayers);

		foreach(Collider2D trees in hitTrees)
		{
			trees.GetComponent<Trees>().AxeOnTree();
			// Each tree in range costs one durability, so one swing over two trees costs two.
			// Example: with maxAxeHealth 3, two such swings go 3, 1, -1, then durability resets to
			// 3 and the axe is lost.
			currentAxeHealth -= 1;
		}
		if(currentAxeHealth <= 0)
		{
			currentAxeHealth = maxAxeHealth;
            AxeBtn.SetActive(false);
			animator.SetBool("havingAxe", false);
		}
	}

	void OnDrawGizmosSelected()
	{
		if (attackPoint == null)
		{
			return;
		}

		Gizmos.DrawWireSphere(attackPoint.position, attackRange);
	}

	void BloodExceed()
	{
		if(currentHealth > maxHealth)
		{
			currentHealth = maxHealth;
        	blood.SetHealth(currentHealth);
		}
	}
	
	public void RemoveAxe()
	{
		animator.SetBool("havingAxe", false);
		AxeBtn.SetActive(false);
		currentAxeHealth = maxAxeHealth;
    }
    void RayDie()
    {
        LowBloodInfo.SetActive(false);
        DiedInfo.SetActive(true);
		Invoke("DiedInfoDisactive", 6f);

        transform.position = RespawnPosition.position;
		currentHealth = maxHealth;

        // Counts drop to zero but the items stay in itemList.
        for (int i = 0; i < mybag.itemList.Count; i++)
        {
            mybag.itemList[i].itemHeld = 0;
        }

        blood.SetHealth(currentHealth);
        inventoryManager.InventoryUpdate();
        inventoryManager.InitialMoney();
    }

    void DiedInfoDisactive()
    {
        DiedInfo.SetActive(false);
    }
	
	
	
}
