/*
 * A UnityEvent carrying a long, marked Serializable so Unity can store and show it in the
 * inspector.
 */
using System;
using UnityEngine.Events;
using UnityEngine;

[Serializable]
public class LongEvent : UnityEvent<long>
{
}
