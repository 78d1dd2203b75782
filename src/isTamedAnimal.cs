/*
 * Enabling this component switches an animal's UI to the tamed state. Start hides the tame bar and
 * the optional sleep bar and button, then shows the name, signal and stop/follow buttons.
 * EnemyAI.Tame and MagicStone enable it, and Start runs once, the first time it is enabled.
 */
using UnityEngine;

public class isTamedAnimal : MonoBehaviour
{
    public GameObject stopBtn;
    public GameObject followBtn;
    public GameObject tamedName;
    public GameObject animalSignal;
    public EnemyAI enemyAI;
    public Feed feed;
    public GameObject animalTameBar;
    public GameObject animalSleepBar;
    public GameObject sleepBtn;

    private void Start()
    {
        animalTameBar.SetActive(false);

        // The sleep bar and button are optional, so each is checked before being hidden.
        if (animalSleepBar)
        {
            animalSleepBar.SetActive(false);
        }

        if (sleepBtn)
        {
            sleepBtn.SetActive(false);
        }

        tamedName.SetActive(true);
        animalSignal.SetActive(true);

        stopBtn.SetActive(true);
        followBtn.SetActive(true);
    }
}
