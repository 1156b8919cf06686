/*
 * Answers analytics queries about production progress through the ProductionController singleton.
 */
using States;
using UnityEngine;

public class FunkcjeUnityAnalytics : MonoBehaviour
{
    public static FunkcjeUnityAnalytics Instance;

    void Start()
    {
        Instance = this;
    }

    public bool WybudowanoOstatnieStanowisko()
    {
        ProductionController productionController = Singleton<ProductionController>.Instance;
        // Checks the stand whose index equals numberOfStands.
        return productionController.GetStand(productionController.numberOfStands).WasBuilt();
    }
}
