/*
 * A UnityEvent with two type arguments that adds nothing to UnityEvent<T0, T1>.
 */
using UnityEngine.Events;

public class UnityDoubleParamEvent<T0, T1> : UnityEvent<T0, T1>
{
}
