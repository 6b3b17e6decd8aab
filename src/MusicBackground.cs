using UnityEngine;

/// <summary>
/// The background music of Menu Home. It stays across the menu scenes; a second copy, built when
/// Menu Home opens again, destroys itself.
/// </summary>
public class MusicBackground : MonoBehaviour
{
	private static MusicBackground s_instance;

	public static MusicBackground
	GetInstance()
	{
		return s_instance;
	}

	private void
	Awake()
	{
		if (s_instance != null)
		{
			Destroy(gameObject);
			return;
		}

		s_instance = this;
		DontDestroyOnLoad(gameObject);
	}
}
