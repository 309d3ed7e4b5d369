// Stand-in for the GameAnalytics SDK, an analytics service: it prints and keeps the events it is
// given.
using System.Collections.Generic;

namespace GameAnalyticsSDK.Setup
{
	public static class AnalyticsService
	{
		public static readonly List<string> events = new List<string>();

		public static void NewDesignEvent(string eventName, IDictionary<string, object> fields)
		{
			var line = eventName;
			foreach (var field in fields)
				line += " " + field.Key + "=" + field.Value;
			events.Add(line);
			System.Console.WriteLine("Analytics > " + line);
		}
	}
}
