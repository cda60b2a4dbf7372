// Stands in for the Facebook plug-in binding. Nobody is ever logged in and nothing is posted:
// login() and posting report their outcome at once through SocialNetworkingEventListener.
public static class FacebookBinding
{
    public static void init(string appId) { }

    public static bool isLoggedIn() => false;

    /// <summary>Does not log in; reports "logged out" so the game's login listener stops waiting.</summary>
    public static void login() => SocialNetworkingEventListener.loginStatus = SocialNetworkingEventListener.loginStatusLoggedOut;

    public static void logout() => SocialNetworkingEventListener.loginStatus = SocialNetworkingEventListener.loginStatusLoggedOut;

    /// <summary>Shows nothing; reports "not posted" so the game's post listener stops waiting.</summary>
    public static void showPostMessageDialogWithOptions(string message, string link, string linkName, string pictureUrl, string caption) =>
        SocialNetworkingEventListener.postStatus = SocialNetworkingEventListener.postFailed;
}
