// Stands in for the Game Center plug-in's leaderboard time-scope enum.
public enum GameCenterLeaderboardTimeScope
{
    Today,
    Week,
    AllTime
}
