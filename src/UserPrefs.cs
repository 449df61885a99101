/// <summary>
/// The player's choices and progress: the menu sets the episode and level before the flight scene loads.
/// </summary>
public class UserPrefs
{
	public static bool isSound = true;
	public static int currentEpisode = 1;
	public static int currentLevel = 1;
	public static int vehiclesParked = 0;
}
