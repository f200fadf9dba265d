/*
 * Drives the ad manager singleton: StartGame initializes it, a single top-centered banner is
 * created, shown, hidden or destroyed by its id, and interstitials are started.
 */
using UnityEngine;

namespace BaseGame
{
	public class BaseGoogleMobileAds : MonoBehaviour {
		private int bannerId1 = 0;
		private int bannerId2 = 0;
		
		public void StartGame()
		{
			EvriVia.SA_Singleton<EvriVia.UM_AdManager>.instance.Init();
		}
		
		public void ShowBanner()
		{
			// Zero means no banner exists, so the first call creates one and later calls show it
			// again by id.
			if(bannerId1 == 0)
			{
				bannerId1 = EvriVia.SA_Singleton<EvriVia.UM_AdManager>.instance.CreateAdBanner(TextAnchor.UpperCenter);
			}
			else
			{
				EvriVia.SA_Singleton<EvriVia.UM_AdManager>.instance.ShowBanner(bannerId1);
			}
		}
		
		public void DestroyBanner()
		{
			EvriVia.SA_Singleton<EvriVia.UM_AdManager>.instance.DestroyBanner(bannerId1);
			bannerId1 = 0;
		}
	
		public void HideBanner()
		{
			EvriVia.SA_Singleton<EvriVia.UM_AdManager>.instance.HideBanner(bannerId1);
		}
		
		public void RequestBannerInterstitial()
		{
			EvriVia.SA_Singleton<EvriVia.UM_AdManager>.instance.StartInterstitialAd();
		}
		
		/// <summary>
		/// Uses the same call as RequestBannerInterstitial.
		/// </summary>
		public void ShowBannerInterstitial()
		{
			EvriVia.SA_Singleton<EvriVia.UM_AdManager>.instance.StartInterstitialAd();
		}
		
	}
}
