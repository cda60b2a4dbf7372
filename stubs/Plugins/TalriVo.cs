// Stands in for the TalriVo device-account plug-in: no e-mail address is known.
public static class TalriVo
{
    public static string getEmailAddress() => string.Empty;
}
