// Stands in for the Game Center multiplayer plug-in binding. With Game Center unavailable no
// match is found, no message reaches a peer and voice chat is never allowed.
public static class GameCenterMultiplayerBinding
{
    public static void findMatchProgrammaticallyWithMinMaxPlayers(int minPlayers, int maxPlayers) { }

    public static void sendMessageToAllPeers(string gameObjectName, string methodName, string param, bool sendReliably) { }

    public static void disconnectFromMatch() { }

    public static bool isVOIPAllowed() => false;

    public static void enableVoiceChat(bool isEnabled) { }

    public static void startVoiceChat(string channel, bool shouldStart) { }

    public static void addAndStartVoiceChatChannel(string channel) { }

    public static void closeAllOpenVoiceChats() { }

    public static void setVolume(string channel, float volume) { }
}
