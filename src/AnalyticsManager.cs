using System.Collections.Generic;
using GameAnalyticsSDK.Setup;

public static class AnalyticsManager
{
	/// <summary>
	/// A summary event carries its flag among its fields.
	/// </summary>
	public static void SendEvent(string eventName, Dictionary<string, object> parameters, bool summary)
	{
		var fields = new Dictionary<string, object>(parameters);
		fields["summary"] = summary;
		AnalyticsService.NewDesignEvent(eventName, fields);
	}
}
