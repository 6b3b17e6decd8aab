using UnityEngine;

/// <summary>
/// Team carousel of Menu Store: m_teams must line up index for index with m_objects.
/// </summary>
public class TeamScroll : ScrollContainer
{
	[SerializeField]
	private TeamIds[] m_teams;

	public TeamIds SelectedTeam
	{
		get { return m_teams[SelectedIndex]; }
	}
}
