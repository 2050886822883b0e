/// <summary>
/// Ball states, valued 0 to 4 in the declared order.
/// </summary>
public enum BallState {
	Static,
	Moving,
	Hold,
	Out,
	Goal
}
