/// <summary>
/// Settings chosen in the menus that outlive their scenes.
/// </summary>
public class Configuration
{
	private static Configuration s_instance;

	private ModeIds m_mode = ModeIds.Unknown;
	private int m_rateCalls;

	public static Configuration
	GetInstance()
	{
		if (s_instance == null)
		{
			s_instance = new Configuration();
		}
		return s_instance;
	}

	public ModeIds Mode
	{
		get { return m_mode; }
		set { m_mode = value; }
	}

	/// <summary>
	/// Counts its calls and answers true on every fifth.
	/// </summary>
	public bool
	ShouldShowRate()
	{
		++m_rateCalls;
		return m_rateCalls % 5 == 0;
	}
}
