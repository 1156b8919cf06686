using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Passes itself as the type argument, so Singleton's generic members are typed as Map.
/// </summary>
public class Map : Singleton<Map> {}
