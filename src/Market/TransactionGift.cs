namespace Market
{
	/// <summary>
	/// Grants its ticket without payment; a pack hands these out once it is paid. The value and the
	/// flag the callers pass are not needed by it.
	/// </summary>
	public class TransactionGift : ITransaction
	{
		private Ticket m_ticket;

		public event TransactionHandler Success;
		public event TransactionHandler Fail;

		public TransactionGift(float value, Ticket ticket, bool save)
		{
			m_ticket = ticket;
		}

		public Ticket Ticket
		{
			get { return m_ticket; }
		}

		public void Start()
		{
			m_ticket.Bought();
			if (Success != null)
			{
				Success(this);
			}
		}
	}
}
