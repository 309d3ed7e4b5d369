namespace DataTransfer
{
	/// <summary>
	/// Marks what sends on the DataRouter.
	/// </summary>
	public interface IDataSender
	{
	}
}
