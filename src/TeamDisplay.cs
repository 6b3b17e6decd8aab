using UnityEngine;

/// <summary>
/// Team carousel of Menu Teams: m_teams must line up index for index with m_objects.
/// </summary>
public class TeamDisplay : ScrollContainer
{
	[SerializeField]
	private GUITeam[] m_teams;

	public TeamIds TeamSelected
	{
		get { return m_teams[SelectedIndex].m_teamId; }
	}
}
