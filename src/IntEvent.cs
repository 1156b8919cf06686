/*
 * Concrete UnityEvent subclass whose listeners receive a single int argument.
 */
using UnityEngine.Events;

public class IntEvent : UnityEvent<int>
{
}
