/*
 * Stores the quick upgrade list with collected reward and crystal counters; Init sets the crystal
 * count and marks the data initialized.
 */
using System.Collections.Generic;

public class QuickUpgradesData
{
   public List<QuickUpgradeData> upgrades = new List<QuickUpgradeData>();
   public int                    collectedReward;
   public int                    collectedCrystals;
   public bool                   isInited;

   public void Init(int crystals)
   {
      collectedCrystals = crystals;
      isInited = true;
   }
}
