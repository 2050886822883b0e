/// <summary>
/// Indices into the effect prefabs. None is slot 0, which holds no effect.
/// </summary>
public enum BallEffect {
	None,
	Fire,
	Stars
}
