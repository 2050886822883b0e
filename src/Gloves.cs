/// <summary>
/// Indices into the store's glove prefabs.
/// </summary>
public enum Gloves {
	Basic,
	Pro
}
