using UnityEngine;

/// <summary>
/// Loads menu scenes and remembers the one being left, so that a scene can go back to it.
/// </summary>
public class MenuHandler
{
	private static MenuHandler s_instance;

	private string m_prevScene;

	public static MenuHandler
	GetInstance()
	{
		if (s_instance == null)
		{
			s_instance = new MenuHandler();
		}
		return s_instance;
	}

	public void
	LoadScene(string name)
	{
		m_prevScene = Application.loadedLevelName;
		Application.LoadLevel(name);
	}

	public void
	LoadPrevScene()
	{
		Application.LoadLevel(m_prevScene);
	}
}
