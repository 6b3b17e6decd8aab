namespace Market
{
	public delegate void TransactionHandler(ITransaction transaction);

	/// <summary>
	/// A purchase of one ticket, started by Store.Buy; it raises Success or Fail once done.
	/// </summary>
	public interface ITransaction
	{
		Ticket Ticket { get; }

		event TransactionHandler Success;
		event TransactionHandler Fail;

		void Start();
	}
}
