/*
 * Puts an animal to sleep with anaesthetic and manages its action buttons. Each PressSleep spends
 * one sleepMedicine and adds 20 to a sleep meter shown on animalSleepBar. Once the meter reaches
 * maxSleepBlood, the feed button appears and the animal's EnemyAttackFollow is switched off.
 * SleepBtnActive toggles which buttons show, depending on whether the isTamedAnimal component is
 * enabled.
 */
using UnityEngine;

public class Sleep : MonoBehaviour
{
    public AnimalSleepBar animalSleepBar;
    public InventoryManager inventoryManager;
    public Item sleepMedicine;
    public GameObject FeedBtn;

    public int currrentSleepBlood;
    public int maxSleepBlood;

    private EnemyAI enemyAI;
    public GameObject SleepBtn;
    public GameObject stopBtn;
    public GameObject followBtn;
    public GameObject animalSignal;
    public bool isOpen;

    private isTamedAnimal istamedAnimal;
    // Start is called before the first frame update
    void Start()
    {
        animalSleepBar.SetSleepBlood(0);
        animalSleepBar.SetMaxSleepBlood(maxSleepBlood);
        istamedAnimal = GetComponent<isTamedAnimal>();

        enemyAI = GetComponent<EnemyAI>();

        inventoryManager = GameObject.Find("MainCanvas").GetComponent<InventoryManager>();

        currrentSleepBlood = 0;
    }

    public void PressSleep()
    {
        if (sleepMedicine.itemHeld > 0)
        {
            // Example: maxSleepBlood 100 needs five anaesthetics. The meter can pass the maximum,
            // e.g. 90 + 20 = 110.
            currrentSleepBlood += 20;
            animalSleepBar.SetSleepBlood(currrentSleepBlood);
            sleepMedicine.itemHeld--;
            inventoryManager.InventoryUpdate();
        }
        else
        {
            enemyAI.messages.SetText("No Enough Anaesthetic");
        }
        
        // This check runs even when no anaesthetic was used, so a press on a full meter repeats
        // these steps.
        if (currrentSleepBlood >= maxSleepBlood)
        {
            FeedBtn.SetActive(true);
            GetComponent<EnemyAttackFollow>().enabled = false;
            enemyAI.startChase = true;
            enemyAI.EnemyDirectionDetermine(transform.position);
        }
    }
    public void SleepBtnActive()
    {
        isOpen = !isOpen;
        SleepBtn.SetActive(isOpen);


        // Tamed animals swap the sleep and feed buttons for stop and follow, overriding the
        // SleepBtn state set above.
        if (istamedAnimal.enabled == true)
        {
            SleepBtn.SetActive(false);
            FeedBtn.SetActive(false);
            stopBtn.SetActive(isOpen);
            followBtn.SetActive(isOpen);
        }
        else if (istamedAnimal.enabled == false)
        {
            if (currrentSleepBlood >= maxSleepBlood)
            {
                FeedBtn.SetActive(isOpen);
            }
            animalSignal.SetActive(isOpen);
        }
    }
}
