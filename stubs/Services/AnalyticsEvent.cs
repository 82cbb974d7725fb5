// Stand-in for Unity Analytics' standard events (AnalyticsEvent): nothing leaves the device; each event is kept in Sent and logged.
using System;
using System.Collections.Generic;
using System.Globalization;

namespace UnityEngine.Analytics.Experimental
{
	public enum AnalyticsResult { Ok }

	public enum StoreType { Soft, Premium }

	public enum AcquisitionType { Soft, Premium }

	public enum ShareType { TextOnly }

	public enum SocialNetwork { Facebook }

	public static class AnalyticsEvent
	{
		/// <summary>
		/// Every event sent, oldest first, as "Name: value1, value2" (just "Name" when it has no values).
		/// </summary>
		public static readonly List<string> Sent = new List<string> ();

		public static AnalyticsResult GameStart (IDictionary<string, object> eventData = null)
		{
			return Send ("GameStart", eventData);
		}

		public static AnalyticsResult LevelStart (string levelName)
		{
			return Send ("LevelStart", null, levelName);
		}

		public static AnalyticsResult Custom (string customEventName, IDictionary<string, object> eventData = null)
		{
			return Send ("Custom", eventData, customEventName);
		}

		public static AnalyticsResult TutorialStart (string tutorialId)
		{
			return Send ("TutorialStart", null, tutorialId);
		}

		public static AnalyticsResult TutorialSkip (string tutorialId)
		{
			return Send ("TutorialSkip", null, tutorialId);
		}

		public static AnalyticsResult FirstInteraction (string actionId)
		{
			return Send ("FirstInteraction", null, actionId);
		}

		public static AnalyticsResult ScreenVisit (string screenName)
		{
			return Send ("ScreenVisit", null, screenName);
		}

		public static AnalyticsResult SocialShare (ShareType shareType, SocialNetwork socialNetwork)
		{
			return Send ("SocialShare", null, shareType, socialNetwork);
		}

		public static AnalyticsResult GameOver (string levelName)
		{
			return Send ("GameOver", null, levelName);
		}

		public static AnalyticsResult StoreOpened (StoreType storeType)
		{
			return Send ("StoreOpened", null, storeType);
		}

		public static AnalyticsResult ItemAcquired (AcquisitionType currencyType, string transactionContext, float amount, string itemId)
		{
			return Send ("ItemAcquired", null, currencyType, transactionContext, amount, itemId);
		}

		public static AnalyticsResult StoreItemClick (StoreType storeType, string itemId, string itemName = null)
		{
			return Send ("StoreItemClick", null, storeType, itemId, itemName);
		}

		/// <summary>
		/// Records one event: its values in order (null ones, such as an omitted itemName, are left
		/// out), then any eventData entries as key=value, all joined with ", ".
		/// </summary>
		static AnalyticsResult Send (string eventName, IDictionary<string, object> eventData, params object[] values)
		{
			List<string> parts = new List<string> ();
			foreach (object value in values) {
				if (value != null) {
					parts.Add (Convert.ToString (value, CultureInfo.InvariantCulture));
				}
			}
			if (eventData != null) {
				foreach (KeyValuePair<string, object> entry in eventData) {
					parts.Add (entry.Key + "=" + Convert.ToString (entry.Value, CultureInfo.InvariantCulture));
				}
			}
			string sent = parts.Count == 0 ? eventName : eventName + ": " + string.Join (", ", parts);
			Sent.Add (sent);
			Debug.Log (sent);
			return AnalyticsResult.Ok;
		}
	}
}
