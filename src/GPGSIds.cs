/// <summary>
/// Achievement ID strings for Google Play Games Services. Each must equal the ID of an achievement
/// defined for the game, or unlocking it does nothing. The trailing comment is the achievement's
/// display name. As consts, these strings are copied into calling code at compile time.
/// </summary>
public static class GPGSIds
{
	public const string achievement_plowing_twice = "YOUR_ACHIEVEMENT_ID_PLOWING_TWICE";	// "Plowing Twice!"
	public const string achievement_grow_sugarcane = "YOUR_ACHIEVEMENT_ID_GROW_SUGARCANE";	// "Grow a Sugarcane"
	public const string achievement_eat_crops = "YOUR_ACHIEVEMENT_ID_EAT_CROPS";	//"Eat a Crops"
	public const string achievement_play_game = "YOUR_ACHIEVEMENT_ID_PLAY_GAME";	// "Play the Game!"
	public const string achievement_watch_video = "YOUR_ACHIEVEMENT_ID_WATCH_VIDEO";	// "Watch a Free Video"
	public const string achievement_fast_done = "YOUR_ACHIEVEMENT_ID_FAST_DONE";	// "I can work fast"
	public const string achievement_complete_training = "YOUR_ACHIEVEMENT_ID_COMPLETE_TRAINING";	// "Complete Training"
	public const string achievement_village_2 = "YOUR_ACHIEVEMENT_ID_VILLAGE_2";	// "Village 2 Complete"
	public const string achievement_quick_harvester = "YOUR_ACHIEVEMENT_ID_QUICK_HARVESTER";	// "Quick harvester"
	public const string achievement_eat_carrot = "YOUR_ACHIEVEMENT_ID_EAT_CARROT";	// "Eat a carrot!"
	public const string achievement_game_over_5_times = "YOUR_ACHIEVEMENT_ID_GAME_OVER_5_TIMES";	// "Game Over 5 times"
	public const string achievement_9_minutes = "YOUR_ACHIEVEMENT_ID_9_MINUTES"; // "9 minutes left"
	public const string achievement_village_1 = "YOUR_ACHIEVEMENT_ID_VILLAGE_1";	// "Village 1 Complete"
	public const string achievement_15_minutes = "YOUR_ACHIEVEMENT_ID_15_MINUTES";	// "15 minutes left"
	public const string achievement_continue_1_time = "YOUR_ACHIEVEMENT_ID_CONTINUE_1_TIME";	// "Continue 1 time"
}
