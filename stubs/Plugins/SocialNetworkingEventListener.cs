// Stands in for the social-networking plug-in's event listener, whose static status fields the
// game polls. 0 means "no result yet"; the stand-in only ever reports logged out / not posted.
public static class SocialNetworkingEventListener
{
    public const int loginStatusLoggedIn = 1;
    public const int loginStatusLoggedOut = 2;
    public const int postSuccessful = 1;
    public const int postFailed = 2;

    public static int loginStatus = loginStatusLoggedOut;
    public static int postStatus = postFailed;
}
