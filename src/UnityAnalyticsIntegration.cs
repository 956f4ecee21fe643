/*
 * Starts the Unity Analytics SDK with its project ID on Awake.
 */
using UnityEngine;

using UnityEngine.Cloud.Analytics;

public class UnityAnalyticsIntegration : MonoBehaviour {
	private void Awake () {
		UnityAnalytics.StartSDK ("YOUR_UNITY_ANALYTICS_PROJECT_ID");
	}
}
