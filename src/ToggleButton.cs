using UnityEngine;

/// <summary>
/// A Button with states: one object per state, only the current one active. State 2 is a third
/// look that callers use for an item not bought.
/// </summary>
public class ToggleButton : MonoBehaviour
{
	public const int On = 0;
	public const int Off = 1;

	public delegate void ClickHandler(ToggleButton toggle, Button button, Vector3 pointer);

	public event ClickHandler Click;

	public GameObject[] m_states;

	private int m_state;
	private bool m_clickToggleEnabled = true;

	/// <summary>
	/// When true, a click flips ON and OFF before Click is raised.
	/// </summary>
	public bool ClickToggleEnabled
	{
		get { return m_clickToggleEnabled; }
		set { m_clickToggleEnabled = value; }
	}

	// The Button is hooked up here, since callers Toggle this in their Start.
	private void
	Awake()
	{
		GetComponent<Button>().Click += this.ButtonClick;
	}

	public void
	Toggle(int state)
	{
		m_state = state;
		for (int i = 0; i < m_states.Length; ++i)
		{
			m_states[i].SetActive(i == state);
		}
	}

	private void
	ButtonClick(Button button, Vector3 pointer)
	{
		if (!enabled)
		{
			return;
		}

		if (m_clickToggleEnabled)
		{
			Toggle(m_state == On ? Off : On);
		}

		if (Click != null)
		{
			Click(this, button, pointer);
		}
	}
}
