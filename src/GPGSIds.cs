/// <summary>
/// Achievement and leaderboard identifiers held as compile-time constants, so other code can refer
/// to each one by name instead of repeating the raw id strings, and a mistyped name fails at
/// compile time.
/// </summary>
public static class GPGSIds
{

	public const string achievement_3 = "YOUR_ACHIEVEMENT_3_ID";
	public const string achievement_4 = "YOUR_ACHIEVEMENT_4_ID";
	public const string achievement_5 = "YOUR_ACHIEVEMENT_5_ID";
	public const string achievement_6 = "YOUR_ACHIEVEMENT_6_ID";
	public const string achievement_7 = "YOUR_ACHIEVEMENT_7_ID";
	public const string achievement_8 = "YOUR_ACHIEVEMENT_8_ID";
	public const string achievement_9 = "YOUR_ACHIEVEMENT_9_ID";
	public const string achievement_10 = "YOUR_ACHIEVEMENT_10_ID";
	public const string leaderboard_best_score = "YOUR_LEADERBOARD_BEST_SCORE_ID";
	public const string achievement_1 = "YOUR_ACHIEVEMENT_1_ID";
	public const string achievement_2 = "YOUR_ACHIEVEMENT_2_ID";
}
