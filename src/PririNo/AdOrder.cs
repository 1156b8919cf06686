using System;
using System.Collections.Generic;

namespace PririNo
{
	// Token: 0x0200015B RID: 347
	[Serializable]
	public class AdOrder
	{
		// Token: 0x06000852 RID: 2130 RVA: 0x000291EA File Offset: 0x000273EA
		public AdOrder()
		{
		}

		// Token: 0x04000808 RID: 2056
		public SupportedMediation bannerMediation;

		// Token: 0x04000809 RID: 2057
		public SupportedMediation interstitialMediation;

		// Token: 0x0400080A RID: 2058
		public SupportedMediation rewardedMediation;

		// Token: 0x0400080B RID: 2059
		public List<MediationSettings> advertisers = new List<MediationSettings>();
	}
}
