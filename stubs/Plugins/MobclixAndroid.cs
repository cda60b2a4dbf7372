// Stands in for the Mobclix Android ad plug-in. No ad is ever loaded or clicked; the flags are
// public so a test can set them.
public static class MobclixAndroid
{
    public static bool adWasLoaded;
    public static bool adWasClicked;

    public static void getAd() { }
}
