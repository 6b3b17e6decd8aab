/// <summary>
/// Power-ups on sale; each value indexes the store's PowerupTicket array.
/// </summary>
public enum PowerupIds
{
	Power,
	Curve,
	Points
}
