/// <summary>
/// Together with kindIndex, it forms a product's saved key, such as "BoughtModel2".
/// </summary>
public enum ProductKind {
	Effect,
	Model,
	Glove,
	Player
}
