using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Passes itself as the type argument, so Singleton's generic members are typed as MapPanel.
/// </summary>
public class MapPanel : Singleton<MapPanel> {}
