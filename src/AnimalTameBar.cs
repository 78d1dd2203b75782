/*
 * Drives a UI slider as a taming meter, and setting a new maximum also resets the filled value to
 * zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class AnimalTameBar : MonoBehaviour
{
    public Slider slider;
    public void SetMaxTameBlood(int tameBlood) {
        slider.maxValue = tameBlood;
        slider.value = 0;
    }
    
    public void SetTameBlood(int tameBlood) {
        slider.value = tameBlood;
    }
}
