/// <summary>
/// Scenes.Game adds SoccerManagerArcade for Arcade and SoccerManagerEndless otherwise.
/// </summary>
public enum GameMode {
	Arcade,
	Endless
}
