/// <summary>
/// The match tallies, read and written by the eight Player scripts. They are statics, so they last
/// across level loads.
/// </summary>
public static class GlobalValues {
	
	public static int kills1;
	public static int kills2;
	public static int kills3;
	public static int kills4;
	
	public static int deaths1;
	public static int deaths2;
	public static int deaths3;
	public static int deaths4;
	
	public static float score1;
	public static float score2;
	public static float score3;
	public static float score4;
	
}
