/*
 * Forwards screen views and events through static calls to a GoogleAnalyticsV3 copied from the
 * inspector field in Awake. Calls made before Awake find the static field null.
 */
using UnityEngine;

public class UniversalAnalytics : MonoBehaviour {
    public GoogleAnalyticsV3 GAPrefab;
    public static GoogleAnalyticsV3 googleAnalytics;

	void Awake()
	{
		googleAnalytics = GAPrefab;
	}

	void Destroy()
	{
	}

	public static void LogScreenView(string screenName)
	{
		googleAnalytics.LogScreen(screenName);
	}

	public static void LogEvent(string category, string action, string label, int value = 0)
	{
		googleAnalytics.LogEvent(category, action, label, value);
	}
}
