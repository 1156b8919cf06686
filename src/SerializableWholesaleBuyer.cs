/*
 * Snapshots a Merchant's next visit time in the constructor and writes it back in Load.
 */
using System;

[Serializable]
public class SerializableWholesaleBuyer
{
  public DateTime nextVisitTime;

  public void Load(Merchant merchant)
  {
    merchant.NextVisitTime = this.nextVisitTime;
  }

  public SerializableWholesaleBuyer(Merchant merchant)
  {
    this.nextVisitTime = merchant.NextVisitTime;
  }
}
