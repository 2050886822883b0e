/// <summary>
/// Indices into the kicker prefabs.
/// </summary>
public enum Players {
	Striker,
	Captain
}
