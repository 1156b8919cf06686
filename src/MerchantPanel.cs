/*
 * Offers to buy a random share of the parked cars. ShowPanel picks the cars and stores their total
 * price, then opens the panel with the offer text and Yes/No buttons. Yes closes the panel and
 * runs AcceptOffer, which pays that stored total and sells each chosen car. Any close runs
 * OnClosePanel, which hides the merchant and clears isVisible.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using I2.Loc;
using System;

public class MerchantPanel : Singleton<MerchantPanel>
{
    [HideInInspector]
    public bool isVisible = false;

    List<ParkingCar> selectedParkingCars = null;
    long oldCarsPrice = 0;

    public void ShowPanel()
    {
        // The fraction is drawn anew between 0.1 and 0.5 on each showing, and the price is fixed
        // here, so the payout matches the offer shown.
        selectedParkingCars = Singleton<Parking>.Instance.GetRandomParkingCars(UnityEngine.Random.Range(0.1f, 0.5f));
        oldCarsPrice = Singleton<Parking>.Instance.GetPriceOfCars(selectedParkingCars);
        Singleton<PanelManager>.Instance.ShowPanel(this.gameObject, "Oferta", Background.LargeMovedToLeft, Panel.Merchant, closeOnEmptyClick: true, direction: Direction.Left, setPanel: delegate (GameObject panel) {
            panel.transform.Find("Offer").GetComponent<TextMeshProUGUI>().text = GetOfferText();
            panel.transform.Find("Yes").GetComponent<Button>().onClick.AddListener(delegate {
                Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Merchant);
                AcceptOffer();
            });
            panel.transform.Find("No").GetComponent<Button>().onClick.AddListener(delegate { Singleton<PanelManager>.Instance.TryToClosePanel(Panel.Merchant); });
        }, onClosePanel: OnClosePanel);
        isVisible = true;
    }

    void OnClosePanel()
    {
        Singleton<Merchant>.Instance.Hide();
        isVisible = false;
    }

    void AcceptOffer()
    {
        Player.AddMoney(oldCarsPrice);
        foreach(ParkingCar parkingCar in selectedParkingCars)
        {
            // The flag is set before SellCar, so it is already in place during the sale.
            parkingCar.soldToMerchant = true;
            Singleton<CarSeller>.Instance.SellCar(parkingCar);
        }
    }

    string GetOfferText()
    {
        string s = LocalizationManager.GetTextTranslation("Widzę, że na twoim parkingu zalega trochę samochodów. Jeśli potrzebujesz łatwej gotówki, to mogę kupić od ciebie /1/ ");
        s = s.Replace("/1/", selectedParkingCars.Count.ToString());
        s = s.Replace("/2/", DisplayedAmount.GetDisplayedAmount(oldCarsPrice));
        return s;
    }
}
