/*
 * Serializable record pairing a team id with its GUI texture and display name.
 */
using UnityEngine;

[System.Serializable]
public class GUITeam {
	public TeamIds m_teamId;
	public GUITexture m_texture;
	public string m_name;

	public GUITeam(TeamIds id, GUITexture texture, string name)
	{
		m_teamId = id;
		m_texture = texture;
		m_name = name;
	}
}
