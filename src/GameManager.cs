using UnityEngine;

/// <summary>
/// Starts a game in eTurtoring, the state in which the spawners shoot, and counts the seconds of
/// play.
/// </summary>
public class GameManager : MonoBehaviour {
	
	public static GameState currentState;
	public static float playingTime;
	
	void Awake () {
		DataManager.Load();
		playingTime = 0f;
		currentState = GameState.eTurtoring;
	}
	
	void Update () {
		if(currentState == GameState.eTurtoring)
		{
			playingTime += Time.deltaTime;
		}
	}
}
