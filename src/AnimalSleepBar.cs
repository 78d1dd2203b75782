/*
 * Drives a UI slider as a sleep meter, and setting a new maximum also empties the bar to zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimalSleepBar : MonoBehaviour
{
    public Slider slider;
    public void SetMaxSleepBlood(int sleepBlood) {
        slider.maxValue = sleepBlood;
        slider.value = 0;
    }

    public void SetSleepBlood(int sleepBlood) {
        slider.value = sleepBlood;
    }
}
