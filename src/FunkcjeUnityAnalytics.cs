using QC.Managers;
using States;
using UnityEngine;

public class FunkcjeUnityAnalytics : MonoBehaviour
{
    public static FunkcjeUnityAnalytics Instance;

    void Start()
    {
        Instance = this;
    }

    /// <summary>
    /// True once the stand is neither unbuilt nor under construction.
    /// </summary>
    public bool WybudowanoOstatnieStanowisko()
    {
        return Manager.Stan != StandState.NotBuilt && Manager.Stan != StandState.UnderConstruction;
    }
}
