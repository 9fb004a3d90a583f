// Stand-ins for the ads and billing SDK (SupportService.Advertisement) and for Unity Analytics
// (UnityEngine.Analytics.Experimental). No ad is shown and nothing is sent: each call prints what
// it was asked. A purchase answers unpaid; only a test's own call can make it answer paid.
using System;
using UnityEngine;

namespace SupportService.Advertisement
{
	public class AdsController : MonoBehaviour
	{
		public static AdsController Instance { get; private set; }

		/// <summary>Set only by a test.</summary>
		internal static bool answerPaid;

		public event Action<bool, string> OnItemPurchased;

		void Awake()
		{
			if (Instance)
			{
				Destroy(gameObject);
				return;
			}
			Instance = this;
			DontDestroyOnLoad(gameObject);
		}

		public void OnGamePaused() => print("Ads: OnGamePaused");
		public void OnMainMenu() => print("Ads: OnMainMenu");
		public void OnLevelCompleted() => print("Ads: OnLevelCompleted");
		public void OnLevelFailed() => print("Ads: OnLevelFailed");
		public void OnSettings() => print("Ads: OnSettings");
		public void OnExit() => print("Ads: OnExit");
		public void ShowPrivacyPolicy() => print("Ads: ShowPrivacyPolicy");

		public void SetConsent(bool value) => print("Ads: SetConsent " + value);

		/// <summary>A purchase request; the store's answer is raised through OnItemPurchased.</summary>
		public void BuyProduct(string productId)
		{
			print("Ads: BuyProduct " + productId + (answerPaid ? " paid" : " unpaid"));
			OnItemPurchased?.Invoke(answerPaid, productId);
		}
	}
}

namespace UnityEngine.Analytics.Experimental
{
	public static class AnalyticsEvent
	{
		static void Send(string name, object value) => MonoBehaviour.print("Analytics: " + name + " " + value);

		public static void LevelStart(string levelName) => Send("LevelStart", levelName);
		public static void LevelStart(int levelIndex) => Send("LevelStart", levelIndex);
		public static void LevelComplete(string levelName) => Send("LevelComplete", levelName);
		public static void LevelComplete(int levelIndex) => Send("LevelComplete", levelIndex);
		public static void LevelFail(string levelName) => Send("LevelFail", levelName);
		public static void LevelFail(int levelIndex) => Send("LevelFail", levelIndex);
		public static void ScreenVisit(string screenName) => Send("ScreenVisit", screenName);
	}
}

namespace UnityEngine.Analytics.Experimental.Tracker
{
	public class StandardEventPayload
	{
	}

	public class TriggerRule
	{
	}
}
