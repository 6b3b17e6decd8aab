using System.Collections.Generic;

namespace Market
{
	/// <summary>
	/// Something the store sells, owned once bought.
	/// </summary>
	public class Ticket
	{
		private string m_name;
		private bool m_bought;

		public Ticket(string name, bool bought)
		{
			m_name = name;
			m_bought = bought;
		}

		public string Name
		{
			get { return m_name; }
		}

		public bool IsBought()
		{
			return m_bought;
		}

		internal void Bought()
		{
			m_bought = true;
		}
	}

	public class TeamTicket : Ticket
	{
		public TeamTicket(TeamIds team, bool bought) : base(team.ToString(), bought)
		{
		}
	}

	public class PowerupTicket : Ticket
	{
		public PowerupTicket(PowerupIds powerup) : base(powerup.ToString(), false)
		{
		}
	}

	/// <summary>
	/// A pack: buying it grants each of its items.
	/// </summary>
	public class PackTicket : Ticket
	{
		private List<Ticket> m_items;

		public PackTicket(string name, List<Ticket> items) : base(name, false)
		{
			m_items = items;
		}

		public List<Ticket> Items
		{
			get { return m_items; }
		}
	}
}
