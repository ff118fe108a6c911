/// <summary>
/// Leaderboard ID strings for three modes: chaos battle, war fog and arena. Each mode has one board
/// for level score and one for best kill count, and war fog has a third for survival time.
/// </summary>
public static class GPGSIds {
	public const string  leaderboard_chaos_battle_hilevel = "LEADERBOARD_ID_PLACEHOLDER_1";//混战关卡积分
    public const string  leaderboard_chaos_battle_best_kill = "LEADERBOARD_ID_PLACEHOLDER_2";//混战最佳杀敌数
    public const string  leaderboard_war_fog_survival_time = "LEADERBOARD_ID_PLACEHOLDER_3";//战争迷雾生存时间
    public const string  leaderboard_war_fog_mode_hilevel = "LEADERBOARD_ID_PLACEHOLDER_4";//战争迷雾关卡积分
    public const string  leaderboard_hiarena_best_kill = "LEADERBOARD_ID_PLACEHOLDER_5";//竞技场最佳杀敌
    public const string  leaderboard_hianera_mode_hilevel = "LEADERBOARD_ID_PLACEHOLDER_6";//竞技场关卡积分
    public const string  leaderboard_war_fog_mode_best_kill = "LEADERBOARD_ID_PLACEHOLDER_7";//迷雾关卡最佳杀敌数
}
