/*
 * Drives a health Slider: SetMaxHealth sets both its top and its current value, while SetHealth
 * moves only the value.
 */
using UnityEngine;
using UnityEngine.UI;

public class Blood : MonoBehaviour
{
    public Slider slider;

    public void SetMaxHealth(int health)
    {
        slider.maxValue = health;
        slider.value = health;
    }

    public void SetHealth(int health)
    {
        slider.value = health;
    }
}
