/// <summary>
/// GameManager starts every game in eTurtoring and counts playingTime only in it.
/// </summary>
public enum GameState {
	Begin,
	PlayAnimation,
	eTurtoring
}
