/*
 * Switches the attached light on and off over and over, each state lasting at least time seconds;
 * leftover frame time is dropped when the timer resets.
 */
using System.Collections;
using UnityEngine;

[RequireComponent(typeof(Light))]
public class WFX_LightFlicker : MonoBehaviour
{
    private float timer;
    public float time = 0.05f;

    private void Start()
    {
        timer = time;
        StartCoroutine("Flicker");
    }

    IEnumerator Flicker()
    {
        while (true)
        {
            light.enabled = !light.enabled;
            do
            {
                timer -= Time.deltaTime;
                yield return null;
            }
            while (timer > 0.0f);
            timer = time;
        }
    }
}
