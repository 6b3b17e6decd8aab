/*
 * Powerup carousel that maps the scroll selection into m_powerups by index, so that array must
 * line up with m_objects. Each time an item is displayed, it refreshes the buy toggle and the name
 * label.
 */
using UnityEngine;

public class PowerupScroll : ScrollContainer 
{
	[SerializeField]
	private PowerupIds[] m_powerups;

	[SerializeField]
	private GUIText m_name;

	[SerializeField]
	private ToggleButton m_buy;

	public PowerupIds SelectedPowerup
	{
		get { return m_powerups[SelectedIndex]; }
	}

	protected override void
	ContainerStart()
	{
		base.ContainerStart();
		m_buy.ClickToggleEnabled = false;
	}

	protected override void 
	DisplayObject(int index)
	{
		base.DisplayObject (index);

		Market.PowerupTicket ticket = Market.Store.GetInstance().FindPowerup(m_powerups[index]);
		if (ticket.IsBought())
		{
			m_buy.Toggle(ToggleButton.On);
		}
		else 
		{
			m_buy.Toggle(ToggleButton.Off);
		}

		m_name.text = ticket.Name;
	}
}
