using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// The merchant who now and then comes to the car park. A tap on him opens his offer
/// (MerchantPanel); when he leaves, his next visit is set and saved.
/// </summary>
public class Merchant : Singleton<Merchant>
{
    [SerializeField]
    private GameObject merchant;

    private const float minutesBetweenVisits = 30f;

    private MerchantData data;

    private readonly WaitForSeconds oneSecondWait = new WaitForSeconds(1f);

    public DateTime NextVisitTime
    {
        get { return data.nextVisitTime; }
        set
        {
            data.nextVisitTime = value;
            Singleton<Player>.Instance.SaveMerchant(data);
        }
    }

    private void Start()
    {
        data = Singleton<Player>.Instance.merchantData;
        merchant.SetActive(false);
        StartCoroutine(WaitForNextVisit());
    }

    private IEnumerator WaitForNextVisit()
    {
        while (true)
        {
            if (!merchant.activeSelf && Player.DateTimeUtcNow() >= NextVisitTime && HasCarsToBuy())
            {
                merchant.SetActive(true);
                Singleton<Sounds>.Instance.PlaySound(SoundName.Merchant);
            }
            yield return oneSecondWait;
        }
    }

    /// <summary>
    /// The offer takes only cars that are not being sold right now.
    /// </summary>
    private bool HasCarsToBuy()
    {
        return Singleton<Parking>.Instance.parkingCars.Any(x => !Singleton<CarSeller>.Instance.IsCurrentlySellingCar(x));
    }

    public void OnMerchantClicked()
    {
        if (merchant.activeSelf && HasCarsToBuy() && !Singleton<MerchantPanel>.Instance.isVisible)
        {
            Singleton<MerchantPanel>.Instance.ShowPanel();
        }
    }

    public void Hide()
    {
        merchant.SetActive(false);
        NextVisitTime = Player.DateTimeUtcNow().AddMinutes(minutesBetweenVisits);
    }

    public void OnCarWasRemoved()
    {
        if (merchant.activeSelf && !Singleton<MerchantPanel>.Instance.isVisible && !HasCarsToBuy())
        {
            Hide();
        }
    }
}
