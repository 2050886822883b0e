/// <summary>
/// Three store states, valued 0 to 2 in the declared order.
/// </summary>
public enum StoreState {
	Soccer,
	Gloves,
	Players
}
