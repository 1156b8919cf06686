/*
 * Routes named events between senders and listeners through one dictionary on the singleton
 * instance. Each name maps to a UnityEvent or to a one- or two-argument generic event, stored as
 * object. The add, remove and trigger overloads for every arity follow one pattern: they check
 * that the stored event has exactly their type, and AddListener creates the event on first use. A
 * name reused with another arity or type argument throws rather than being converted.
 */
using UnityEngine.Events;
using System.Collections.Generic;

public class EventManager : Singleton<EventManager>
{
    private readonly Dictionary<string, object> dict = new Dictionary<string, object>();

    protected EventManager() { }

    private const string type_mismatch_exception = "Event '{0}' has different type: {1}";

    /// <summary>
    /// Returns false when nothing is stored under the name. The runtime type is compared exactly,
    /// so AddListener&lt;int&gt;("score", f) followed by TriggerEvent("score") throws rather than
    /// returning false.
    /// </summary>
    private static bool EventOfRightTypeExist(string eventName, System.Type type)
    {
        var E = GetEvent(eventName);

        if (E == null)
            return false;

        var eventType = E.GetType();

        if (eventType != type)
            throw new System.Exception(string.Format(type_mismatch_exception, eventName, eventType));

        return true;
    }

    /// <summary>
    /// Yields null both when the instance is missing and when the name is unknown, so callers treat
    /// both cases as not registered.
    /// </summary>
    private static object GetEvent(string eventName)
    {
        try
        {
            if (Instance != null)
                return Instance.dict[eventName];
            else
                return null;
        }
        catch (KeyNotFoundException)
        {
            return null;
        }
    }

    /// <summary>
    /// Only called after the existence check returned false, so the key is new. With no instance,
    /// the event is dropped along with its listener.
    /// </summary>
    private static void AddEvent(string eventName, object _event)
    {
        if (Instance != null)
            Instance.dict.Add(eventName, _event);
    }

    public static void AddListener(string eventName, UnityAction listener)
    {
        {
            if (EventOfRightTypeExist(eventName, typeof(UnityEvent)))
            {
                (GetEvent(eventName) as UnityEvent).AddListener(listener);
            }
            else
            {
                // First listener for this name: the event is created here, so names need no
                // separate registration.
                UnityEvent thisEvent = new UnityEvent();
                thisEvent.AddListener(listener);
                AddEvent(eventName, thisEvent);
            }
        }
    }

    /// <summary>
    /// Removing an unregistered listener or name does nothing. The event stays in the dictionary
    /// even after its last listener is removed.
    /// </summary>
    public static void RemoveListener(string eventName, UnityAction listener)
    {
        if (!EventOfRightTypeExist(eventName, typeof(UnityEvent)))
            return;
        

        (GetEvent(eventName) as UnityEvent).RemoveListener(listener);
    }

    /// <summary>
    /// Triggering a name nobody has listened to does nothing, but a name registered with another
    /// arity throws.
    /// </summary>
    public static void TriggerEvent(string eventName)
    {
        if (EventOfRightTypeExist(eventName, typeof(UnityEvent)))
            (GetEvent(eventName) as UnityEvent).Invoke();
    }



    public static void AddListener<T>(string eventName, UnityAction<T> listener)
    {
        if (EventOfRightTypeExist(eventName, typeof(UnitySingleParamEvent<T>)))
        {
            (GetEvent(eventName) as UnitySingleParamEvent<T>).AddListener(listener);
        }
        else
        {
            UnitySingleParamEvent<T> thisEvent = new UnitySingleParamEvent<T>();
            thisEvent.AddListener(listener);
            AddEvent(eventName, thisEvent);
        }
    }

    public static void RemoveListener<T>(string eventName, UnityAction<T> listener)
    {
        if (!EventOfRightTypeExist(eventName, typeof(UnitySingleParamEvent<T>)))
            return;

        (GetEvent(eventName) as UnitySingleParamEvent<T>).RemoveListener(listener);
    }

    public static void TriggerEvent<T>(string eventName, T arg1)
    {
        if (EventOfRightTypeExist(eventName, typeof(UnitySingleParamEvent<T>)))
            (GetEvent(eventName) as UnitySingleParamEvent<T>).Invoke(arg1);
    }


    public static void AddListener<T0, T1>(string eventName, UnityAction<T0, T1> listener)
    {
        if (EventOfRightTypeExist(eventName, typeof(UnityDoubleParamEvent<T0, T1>)))
        {
            (GetEvent(eventName) as UnityDoubleParamEvent<T0, T1>).AddListener(listener);
        }
        else
        {
            UnityDoubleParamEvent<T0, T1> thisEvent = new UnityDoubleParamEvent<T0, T1>();
            thisEvent.AddListener(listener);
            AddEvent(eventName, thisEvent);
        }
    }

    public static void RemoveListener<T0, T1>(string eventName, UnityAction<T0, T1> listener)
    {
        if (!EventOfRightTypeExist(eventName, typeof(UnityDoubleParamEvent<T0, T1>)))
            return;

        (GetEvent(eventName) as UnityDoubleParamEvent<T0, T1>).RemoveListener(listener);
    }

    public static void TriggerEvent<T0, T1>(string eventName, T0 arg0, T1 arg1)
    {
        if (EventOfRightTypeExist(eventName, typeof(UnityDoubleParamEvent<T0, T1>)))
            (GetEvent(eventName) as UnityDoubleParamEvent<T0,T1>).Invoke(arg0,arg1);
    }
}
