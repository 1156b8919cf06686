using UnityEngine;
using UnityEngine.Serialization;
using TMPro;

public class SzejkMouseDown : MonoBehaviour
{
    [FormerlySerializedAs("A")]
    public GameObject blockingPanel;

    void OnMouseDown()
    {
        // The click opens the panel only when none of the five checked objects is active in the
        // hierarchy.
        if (!OfflineIncomeCalculator.A.BAB.activeInHierarchy && !OfflineIncomeCalculator.A.ABBB.activeInHierarchy && !Bankrupt.instancja.OKNOBankructwo.activeInHierarchy && !BrakInternetu.AB.A.activeInHierarchy && !blockingPanel.activeInHierarchy)
        {
            // Invoke finds the method by its name string after 0.125 seconds, so renaming
            // WlaczPanel silently stops the panel opening.
            Invoke("WlaczPanel", 0.125F);
        }
    }

    private void WlaczPanel()
    {
        FactoryBuyer.Instance.ShowPanel();
    }
}
