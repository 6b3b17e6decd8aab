using System.Collections.Generic;

namespace Market
{
	/// <summary>
	/// A pack purchase: once paid, the pack is bought and each gift runs before Success.
	/// </summary>
	public class TransactionIAPPack : TransactionIAP
	{
		private List<ITransaction> m_gifts;

		public TransactionIAPPack(PackTicket pack, List<ITransaction> gifts, bool save) : base(pack, save)
		{
			m_gifts = gifts;
		}

		protected override void Grant()
		{
			base.Grant();
			foreach (ITransaction gift in m_gifts)
			{
				gift.Start();
			}
		}
	}
}
