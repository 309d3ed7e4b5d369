// Small working replacement for Soomla LevelUp's Score: this run's value and the best kept one.
namespace Soomla.Levelup
{
	public class Score
	{
		public string ID;
		public double TempScore;
		public double Record;

		public Score(string id)
		{
			ID = id;
		}
	}
}
