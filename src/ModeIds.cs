/// <summary>
/// Game modes kept in Configuration.Mode, which starts at Unknown.
/// </summary>
public enum ModeIds
{
	Unknown,
	Wall,
	Target,
	TimeAttack,
	Shootout
}
