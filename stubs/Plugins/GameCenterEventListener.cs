// Stands in for the Game Center plug-in's event listener, whose static fields the game polls.
// achievementListLoadStatus: 0 loading, 1 loaded (achievementList is '~'-separated ids), 2 failed.
public static class GameCenterEventListener
{
    public static string achievementList = string.Empty;
    public static int achievementListLoadStatus;
}
