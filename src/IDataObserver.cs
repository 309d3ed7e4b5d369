namespace DataTransfer
{
	/// <summary>
	/// Marks what listens on the DataRouter.
	/// </summary>
	public interface IDataObserver
	{
	}
}
