using System;
using System.Collections.Generic;

namespace Market
{
	/// <summary>
	/// The game's store: a ticket for every team and power-up, the unlock-all pack and remove-ads,
	/// what is equipped, and the teams chosen for the match. The first four teams are owned from
	/// the start; the rest is for sale.
	/// </summary>
	public class Store
	{
		private static Store s_instance;

		private TeamTicket[] m_teams;
		private PowerupTicket[] m_powerups;
		private PackTicket m_unlockAll;
		private Ticket m_removeAds = new Ticket("Remove ads", false);
		private List<Ticket> m_equipped = new List<Ticket>();

		public TeamTicket Team;
		public TeamTicket Oponent;

		private Store()
		{
			List<Ticket> items = new List<Ticket>();
			m_teams = new TeamTicket[Enum.GetValues(typeof(TeamIds)).Length];
			for (int i = 0; i < m_teams.Length; ++i)
			{
				m_teams[i] = new TeamTicket((TeamIds)i, i < 4);
				items.Add(m_teams[i]);
			}
			m_powerups = new PowerupTicket[Enum.GetValues(typeof(PowerupIds)).Length];
			for (int i = 0; i < m_powerups.Length; ++i)
			{
				m_powerups[i] = new PowerupTicket((PowerupIds)i);
				items.Add(m_powerups[i]);
			}
			m_unlockAll = new PackTicket("Unlock all", items);
		}

		public static Store GetInstance()
		{
			if (s_instance == null)
			{
				s_instance = new Store();
			}
			return s_instance;
		}

		public PackTicket UnlockAll
		{
			get { return m_unlockAll; }
		}

		public Ticket RemoveAds
		{
			get { return m_removeAds; }
		}

		public TeamTicket FindTeam(TeamIds team)
		{
			return m_teams[(int)team];
		}

		public PowerupTicket FindPowerup(PowerupIds powerup)
		{
			return m_powerups[(int)powerup];
		}

		public void Buy(ITransaction transaction)
		{
			transaction.Start();
		}

		public bool Equip(Ticket ticket)
		{
			if (!ticket.IsBought())
			{
				return false;
			}
			if (!m_equipped.Contains(ticket))
			{
				m_equipped.Add(ticket);
			}
			return true;
		}

		public bool Unequip(Ticket ticket)
		{
			return m_equipped.Remove(ticket);
		}

		public bool IsEquipped(Ticket ticket)
		{
			return m_equipped.Contains(ticket);
		}
	}
}
