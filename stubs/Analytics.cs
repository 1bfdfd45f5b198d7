// Stand-in for the Google Analytics client (SA.Analytics.Google): sends nothing, logs the hit.
using UnityEngine;

namespace SA.Analytics.Google
{
	public static class Manager
	{
		public static readonly AnalyticsClient Client = new AnalyticsClient();
		public static void StartTracking() { Debug.Log("Analytics: tracking started (nothing is sent)"); }
	}

	public class AnalyticsClient
	{
		public void SendEventHit(string category, string action, string label, int value, bool nonInteraction)
		{
			Debug.Log("Analytics hit: " + category + " / " + action + " / " + label + " / " + value);
		}
	}
}
