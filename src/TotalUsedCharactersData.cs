using System.Collections.Generic;

namespace DataStore
{
	/// <summary>
	/// The ids of the characters used so far.
	/// </summary>
	public class TotalUsedCharactersData : HashSet<string>
	{
	}
}
