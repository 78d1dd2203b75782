/*
 * Animal interaction button. FeedButtonActive toggles a menu: an untamed animal shows the feed
 * button and its signal, a tamed one gets stop and follow. PressFeed spends one forFeed item,
 * plays a sound, spawns its popup and calls EnemyAI.Tame. It then starts a cooldown during which
 * this button is greyed and further feeding is refused with the remaining seconds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Feed : MonoBehaviour
{
    private InventoryManager inventoryManager;
    public GameObject stopBtn;
    public GameObject followBtn;
    private AudioSource feedAudio;
    public isTamedAnimal istamedAnimal;
    public Messages messages;

    public Inventory playerInventory;
    public EnemyAI enemyAI;
    public GameObject FeedButton;
    public GameObject animalSignal;
    private bool isOpen;
    public Item forFeed;
    
    public bool isDark;
    public float Delaytime;
    private float startDelaytime;
    void Awake()
    {
        // The cooldown is fixed at 10 seconds here, and Delaytime is reset to it.
        startDelaytime = 10;
        
        inventoryManager = GameObject.Find("MainCanvas").GetComponent<InventoryManager>();   

        Delaytime = startDelaytime;
        feedAudio = GetComponent<AudioSource>();
    }

    void Update()
    {
        if (isDark)
        {
            // Grey tint marks the cooldown; it returns to white once Delaytime runs out.
            gameObject.GetComponent<Image>().color = new Color32(100,100,100,255);
            if (Delaytime <= 0)
            {
                isDark = false;
                Delaytime = startDelaytime;
            }
            else
            {
                Delaytime -= Time.deltaTime;
            }
        }
        else
        {
            gameObject.GetComponent<Image>().color = new Color32(255,255,255,255);
        }
    }

    public void FeedButtonActive()
    {
        isOpen = !isOpen;

        FeedButton.SetActive(isOpen);
        
        // The feed button may be switched on just above, but a tamed animal hides it again and
        // shows stop and follow instead.
        if (istamedAnimal.enabled)
        {
            FeedButton.SetActive(false);
            stopBtn.SetActive(isOpen);
            followBtn.SetActive(isOpen);
        }
        else if (!istamedAnimal.enabled)
        {
            animalSignal.SetActive(isOpen);
        }

    }

    public void PressFeed()
    {
        if (isDark)
        {
            // The cast truncates, so 3.7 seconds left reads "Wait For 3 Seconds".
            messages.SetText("Wait For "+ (int)Delaytime+ " Seconds");
        }
        else if (playerInventory.itemList.Contains(forFeed) && forFeed.itemHeld > 0)
        {
            feedAudio.Play();
            forFeed.itemHeld--;
            Instantiate(forFeed.itemDeletePopup, transform.position, Quaternion.identity);
            inventoryManager.InventoryUpdate();
            
            // Tame may complete taming on this call, which is checked right after.
            enemyAI.Tame();

            if (enemyAI.isTamed)
            {
                FeedButton.SetActive(false);

            }

            // The cooldown starts only after a successful feed, not after a refusal.
            isDark = true;
        }
        else
        {
            messages.SetText("No Enough Food");
        }
    }
}
