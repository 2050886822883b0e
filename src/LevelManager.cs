/// <summary>
/// The level that the saved EXP has reached: one level every ExpPerLevel, from 0 to TotalLevel - 1.
/// </summary>
public static class LevelManager {
	
	public const int TotalLevel = 12;
	public const int ExpPerLevel = 100;
	
	public static int CurrentLevel
	{
		get
		{
			int level = DataManager.exp / ExpPerLevel;
			return level < TotalLevel ? level : TotalLevel - 1;
		}
	}
}
