using UnityEngine;

/// <summary>
/// The player's data. The total of coins, the EXP and the equipped gear are saved in PlayerPrefs;
/// lives, score and the coins collected last one game. Loaded on first use, so before any Awake
/// reads it, and again by GameManager when a game starts.
/// </summary>
public static class DataManager {
	
	public static GameMode mode;
	
	public static int maxLives = 3;
	public static int lives;
	public static int score;
	public static int collectedCoins;
	public static int totalCoins;
	public static int exp;
	
	public static BallModel model;
	public static BallEffect effect;
	public static Gloves gloves;
	public static Players player;
	
	static DataManager()
	{
		Load();
	}
	
	public static void Load()
	{
		lives = maxLives;
		score = 0;
		collectedCoins = 0;
		totalCoins = PlayerPrefs.GetInt("TotalCoins");
		exp = PlayerPrefs.GetInt("EXP");
		model = (BallModel)PlayerPrefs.GetInt("BallModel");
		effect = (BallEffect)PlayerPrefs.GetInt("BallEffect");
		gloves = (Gloves)PlayerPrefs.GetInt("Gloves");
		player = (Players)PlayerPrefs.GetInt("Players");
	}
	
	public static void ReduceLife()
	{
		if(lives > 0)
		{
			lives--;
		}
	}
	
	public static void AddLife()
	{
		if(lives < maxLives)
		{
			lives++;
		}
	}
	
	public static void AddScore(int count)
	{
		score += count;
	}
	
	/// <summary>
	/// Coins count for this game and for the saved total.
	/// </summary>
	public static void AddCoin(int count)
	{
		collectedCoins += count;
		SaveInt("TotalCoins", totalCoins += count);
	}
	
	/// <summary>
	/// Endless pays the same number of EXP as coins.
	/// </summary>
	public static void AddCoinAndEXP(int count)
	{
		AddCoin(count);
		SaveInt("EXP", exp += count);
	}
	
	public static void SpendCoins(int count)
	{
		SaveInt("TotalCoins", totalCoins -= count);
	}
	
	public static void SetBallModel(BallModel value)
	{
		model = value;
		SaveInt("BallModel", (int)value);
	}
	
	public static void SetBallEffect(BallEffect value)
	{
		effect = value;
		SaveInt("BallEffect", (int)value);
	}
	
	public static void SetGloves(Gloves value)
	{
		gloves = value;
		SaveInt("Gloves", (int)value);
	}
	
	public static void SetPlayers(Players value)
	{
		player = value;
		SaveInt("Players", (int)value);
	}
	
	static void SaveInt(string key, int value)
	{
		PlayerPrefs.SetInt(key, value);
		PlayerPrefs.Save();
	}
}
