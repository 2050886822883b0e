/// <summary>
/// The run of catches since the last goal conceded.
/// </summary>
public static class Combo {
	
	public static int count;
	
	public static void Add()
	{
		count++;
	}
	
	public static void Reset()
	{
		count = 0;
	}
}
