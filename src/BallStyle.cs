/// <summary>
/// Six ball styles, valued 0 to 5 in the declared order.
/// </summary>
public enum BallStyle {
	Normal,
	Banana,
	Thunder,
	CornerBall,
	ThreeBall,
	RealFake
}
