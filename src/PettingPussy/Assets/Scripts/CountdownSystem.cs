/*
 * Counts down a shared timer that PettingSystem starts when a touch begins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CountdownSystem : MonoBehaviour
{
    public static CountdownSystem Instance
    {
        get
        {
            #region Singleton
            if(!FindObjectOfType<CountdownSystem>())
            {
                GameObject go = new GameObject("CountdownSystem");
                instance = go.AddComponent<CountdownSystem>();
            }

            return instance;
            #endregion
        }
    }
    private void Awake()
    {
        instance = this;
    }
    static CountdownSystem instance;

    float countdown = 3.0f;
    float countdownTimer = 3.0f;
    public float CountdownTimer
    {
        get
        {
            return countdownTimer;
        }
    }

    public void StartCountdownTimer()
    {
        // Stopping first prevents two loops from decrementing together; the timer is not reset
        // here, so a restart resumes from its current value.
        StopAllCoroutines();
        StartCoroutine(CountdownCoroutine());
    }

    IEnumerator CountdownCoroutine()
    {
        // From 3.0 this subtracts scaled frame time until at most 1.0 remains, roughly two
        // seconds, then snaps back to countdown.
        while (countdownTimer >1.0f)
        {
            countdownTimer -= Time.deltaTime;
            yield return new WaitForEndOfFrame();
        }
        countdownTimer = countdown;
    }
}
