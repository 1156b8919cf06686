/*
 * Runs a given action once after a delay in seconds, using a coroutine on a singleton that is kept
 * across scene loads.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Invoker : Singleton<Invoker>
{
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    public void ShowMethodAfterDelay(System.Action A, float B)
    {
        StartCoroutine(ShowMethodAfterDelayCoroutine(A, B));
    }

    IEnumerator ShowMethodAfterDelayCoroutine(System.Action A, float B)
    {
        yield return new WaitForSeconds(B);
        // A null action is skipped.
        if (A != null) A();
    }
}
