using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Watches for bankruptcy: money below zero with no car in the car park and no part on the line
/// left to sell. Then the bankruptcy panel is offered once; its "New game" starts the factory over.
/// </summary>
public class Bankruptcy : Singleton<Bankruptcy>
{
    private void OnEnable()
    {
        EventManager.AddListener("moneyAmountChanged", OnMoneyAmountChanged);
    }

    private void OnDisable()
    {
        EventManager.RemoveListener("moneyAmountChanged", OnMoneyAmountChanged);
    }

    public void OnMoneyAmountChanged()
    {
        BankruptcyData data = Singleton<Player>.Instance.bankruptcyData;
        if (data == null || data.panelWasShown || !IsBankrupt())
        {
            return;
        }
        data.panelWasShown = true;
        Singleton<Player>.Instance.SaveBankruptcy(data);
        Singleton<BankruptcyPanel>.Instance.Show();
    }

    private bool IsBankrupt()
    {
        return Singleton<Player>.Instance.hasNegativeAmountOfMoney
            && Singleton<Parking>.Instance.parkingCars.Count == 0
            && Singleton<Subassemblies>.Instance.data.subassemblies.Count == 0;
    }

    /// <summary>
    /// The player starts again with the starting money; the factory's saved sections are removed, so
    /// the reloaded "Game" scene builds them fresh.
    /// </summary>
    public IEnumerator NewGame()
    {
        Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Bankruptcy);
        Singleton<Player>.Instance.OnBankruptcy();
        yield return null;
        SceneManager.LoadScene(SharedData.SCENENAME_GAME);
        Singleton<Player>.Instance.Load();
    }
}
