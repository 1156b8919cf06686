/*
 * A UnityEvent with one type argument that adds nothing to UnityEvent<T>.
 */
using UnityEngine.Events;

public class UnitySingleParamEvent<T> : UnityEvent<T>
{
}
