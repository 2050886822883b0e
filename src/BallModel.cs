/// <summary>
/// Indices into the spawners' and the store's ball prefabs.
/// </summary>
public enum BallModel {
	Classic,
	Street,
	Golden
}
