// Stand-in for the mobile ads and billing plugin (namespace EvriVia, as the project's copies of its enums and delegates).
// Ads show nothing; billing answers unpaid: a purchase fails unless a test itself sets UM_InAppPurchaseManager.paidForTest.
using System.Collections.Generic;
using UnityEngine;

namespace EvriVia
{
	public class CEvent
	{
		public string name;
		public object data;
		public CEvent(string name, object data) { this.name = name; this.data = data; }
	}

	public class SA_Singleton<T> : MonoBehaviour where T : MonoBehaviour
	{
		static T single;
		public static T instance
		{
			get
			{
				if (single == null)
				{
					GameObject go = new GameObject(typeof(T).Name);
					DontDestroyOnLoad(go);
					single = go.AddComponent<T>();
				}
				return single;
			}
		}
	}

	public class UM_AdManager : SA_Singleton<UM_AdManager>
	{
		int lastBanner;
		public void Init() { Debug.Log("UM_AdManager.Init"); }
		public int CreateAdBanner(TextAnchor anchor) { lastBanner++; Debug.Log("UM_AdManager: banner " + lastBanner + " at " + anchor + " (nothing shown)"); return lastBanner; }
		public void ShowBanner(int id) { Debug.Log("UM_AdManager: show banner " + id + " (nothing shown)"); }
		public void HideBanner(int id) { Debug.Log("UM_AdManager: hide banner " + id); }
		public void DestroyBanner(int id) { Debug.Log("UM_AdManager: destroy banner " + id); }
		public void StartInterstitialAd() { Debug.Log("UM_AdManager: interstitial (nothing shown)"); }
	}

	public class UM_InAppProduct { public string id; }
	public class UM_PurchaseResult { public bool isSuccess; public UM_InAppProduct product; }
	public class UM_BillingConnectionResult { public bool isSuccess; public string message; }

	public class UM_InAppPurchaseManager : SA_Singleton<UM_InAppPurchaseManager>
	{
		// Only a test's own call sets this; no start, setting or scene does.
		public static bool paidForTest;
		readonly Dictionary<string, List<DataEventHandlerFunction>> listeners = new Dictionary<string, List<DataEventHandlerFunction>>();

		public void addEventListener(string eventName, DataEventHandlerFunction handler)
		{
			if (!listeners.ContainsKey(eventName)) listeners[eventName] = new List<DataEventHandlerFunction>();
			listeners[eventName].Add(handler);
		}
		void Dispatch(string eventName, object data)
		{
			List<DataEventHandlerFunction> l;
			if (listeners.TryGetValue(eventName, out l)) foreach (DataEventHandlerFunction f in l.ToArray()) f(new CEvent(eventName, data));
		}
		/// <summary>
		/// The billing connection always reports success here, with no message, while the real
		/// plugin reports what the store answers.
		/// </summary>
		public void Init() { Dispatch("on_billing_connect_finished", new UM_BillingConnectionResult { isSuccess = true }); }
		public void Purchase(string productId)
		{
			Dispatch("on_purchase_flow_finished", new UM_PurchaseResult { isSuccess = paidForTest, product = new UM_InAppProduct { id = productId } });
		}
	}

	public class IOSInAppPurchaseManager : SA_Singleton<IOSInAppPurchaseManager>
	{
		/// <summary>
		/// Only logs and raises no restore event, while the real call asks the App Store for past
		/// purchases.
		/// </summary>
		public void restorePurchases() { Debug.Log("IOSInAppPurchaseManager: nothing to restore"); }
	}

	public class BaseIOSFeaturePreview : MonoBehaviour { }
}
