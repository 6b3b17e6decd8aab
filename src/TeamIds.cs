/// <summary>
/// National teams; the store owns the first four from the start.
/// </summary>
public enum TeamIds
{
	Argentina,
	Brazil,
	Germany,
	Spain,
	France,
	Italy,
	England,
	Netherlands
}
