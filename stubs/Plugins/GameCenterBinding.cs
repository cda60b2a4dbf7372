// Stands in for the Game Center plug-in binding. Game Center is unavailable here: the player is
// never authenticated, and scores and achievements go nowhere.
public static class GameCenterBinding
{
    public static bool isGameCenterAvailable() => false;

    public static void authenticateLocalPlayer() { }

    public static bool isPlayerAuthenticated() => false;

    public static string playerAlias() => string.Empty;

    public static string playerIdentifier() => string.Empty;

    /// <summary>The list cannot load: reports failure (status 2) with an empty list.</summary>
    public static void getAchievements()
    {
        GameCenterEventListener.achievementList = string.Empty;
        GameCenterEventListener.achievementListLoadStatus = 2;
    }

    public static void reportAchievement(string achievementId, float percentComplete) { }

    public static void reportScore(long score, string leaderboardId) { }

    public static void resetAchievements() { }

    public static void showAchievements() { }

    public static void showLeaderboardWithTimeScope(GameCenterLeaderboardTimeScope timeScope) { }
}
