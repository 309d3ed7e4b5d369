// Small working replacement for Soomla LevelUp's Level: its scores, and how often it was started,
// played to an end and completed. A completed run keeps its scores as records.
using System.Collections.Generic;

namespace Soomla.Levelup
{
	public class Level
	{
		public string ID;
		public string Name;
		public Dictionary<string, Score> Scores = new Dictionary<string, Score>();
		private int _timesStarted;
		private int _timesPlayed;
		private int _timesCompleted;

		public Level(string id, string name)
		{
			ID = id;
			Name = name;
		}

		public bool Start()
		{
			_timesStarted++;
			foreach (var score in Scores.Values)
				score.TempScore = 0;
			return true;
		}

		public void End(bool completed)
		{
			_timesPlayed++;
			if (!completed)
				return;
			_timesCompleted++;
			foreach (var score in Scores.Values)
				if (score.TempScore > score.Record)
					score.Record = score.TempScore;
		}

		public int GetTimesStarted()
		{
			return _timesStarted;
		}

		public int GetTimesPlayed()
		{
			return _timesPlayed;
		}

		public int GetTimesCompleted()
		{
			return _timesCompleted;
		}
	}
}
