namespace Market
{
	/// <summary>
	/// An in-app purchase: pays through billing, then marks the ticket bought and raises Success;
	/// raises Fail when billing refuses. The flag the callers pass is not needed by it.
	/// </summary>
	public class TransactionIAP : ITransaction
	{
		private Ticket m_ticket;

		public event TransactionHandler Success;
		public event TransactionHandler Fail;

		public TransactionIAP(Ticket ticket, bool save)
		{
			m_ticket = ticket;
		}

		public Ticket Ticket
		{
			get { return m_ticket; }
		}

		public void Start()
		{
			if (Billing.Pay(m_ticket.Name))
			{
				Grant();
				if (Success != null)
				{
					Success(this);
				}
			}
			else if (Fail != null)
			{
				Fail(this);
			}
		}

		protected virtual void Grant()
		{
			m_ticket.Bought();
		}
	}
}
