using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Networking;
using System.Collections.Generic;
 
public class InternetConnectionChecker : Singleton<InternetConnectionChecker> 
{
    // The game server (API_URL) is asked, not a fixed address: any answer from it counts as online.
    private static string PingAddress => ApiUrls.time;
    private const int DefaultTimeout = 5; 
    private const float SecondsBetweenChecks = 5f; 

    /// <summary>
    /// Starts as true, but it is only returned once hasCache is set by a finished check.
    /// </summary>
    private bool lastResult = true;

    private float lastRequestTime;

    private bool awaiting;

    /// <summary>
    /// Callers waiting on the check that is in flight; each one gets the same result.
    /// </summary>
    private readonly List<UnityAction<bool>> actions = new List<UnityAction<bool>>();

    private bool hasCache;

    protected InternetConnectionChecker() { } 

    public static void CheckConnection(UnityAction<bool> action)
    {
        Instance._CheckConnection(action);
    }

    private void _CheckConnection(UnityAction<bool> action)
    {

        // A result is reused for five seconds after its check finishes. A check finished at t=10
        // answers a call at t=14 at once, while a call at t=15 starts a new request.
        if (hasCache && Time.time - lastRequestTime < SecondsBetweenChecks)
        {
            action(lastResult);
            return;
        }

        this.AddCallback(action);
        // Only one check runs at a time, and later callers simply join the queue.
        if (!awaiting)
        {
            StartCoroutine(IsConnectedCoroutine());
        }
    }

    private void AddCallback(UnityAction<bool> func)
    {
        actions.Add(func);
    }

    private void CompleteWithResult(bool result)
    {
        lastRequestTime = Time.time;
        lastResult = result;
        hasCache = true;
        foreach (var a in actions)
        {
            a(result);
        }
        actions.Clear();
        // Reset last, so the next call can start a new coroutine.
        awaiting = false;
    }

    private System.Collections.IEnumerator IsConnectedCoroutine()
    {
        awaiting = true;

        // With no reachable network, the answer is false and no request is made.
        if (!IsNetworkReachable())
        {
            CompleteWithResult(false);
            yield break;
        }
        
        UnityWebRequest request = UnityWebRequest.Get(PingAddress);
        request.timeout = DefaultTimeout;

        yield return request.SendWebRequest();

        // Only a network error counts as offline; an HTTP error status still means the server
        // answered.
        CompleteWithResult(!request.isNetworkError);
    }

    private static bool IsNetworkReachable()
    {
        return Application.internetReachability != NetworkReachability.NotReachable;
    }
}
