/*
 * UnityEvent that takes a BigInteger
 * Used to hook BigInteger Numbers up to the Inspector
*/
using ScottGarland;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Concrete subclass gives Unity's serializer a non-generic type for inspector wiring.
/// </summary>
public class BigIntegerEvent : UnityEvent<BigInteger> {}
