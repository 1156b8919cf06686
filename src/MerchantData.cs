using System;

/// <summary>
/// Save data of the merchant: when he comes next.
/// </summary>
public class MerchantData
{
    public DateTime nextVisitTime;
}
