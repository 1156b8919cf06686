/*
 * A UnityEvent carrying a float, marked Serializable so Unity can store and show it in the
 * inspector.
 */
using System;
using UnityEngine.Events;
using UnityEngine;

[Serializable]
public class FloatEvent : UnityEvent<float>
{
}
