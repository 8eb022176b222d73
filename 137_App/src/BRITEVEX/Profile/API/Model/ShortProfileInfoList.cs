namespace BRITEVEX.Profile.API.Model
{
    /// <summary>Short profiles of several players; Empty when none were asked, WithError when the request failed.</summary>
    public class ShortProfileInfoList
    {
        public static readonly ShortProfileInfoList Empty = new ShortProfileInfoList(new ShortProfileInfo[0]);
        public static readonly ShortProfileInfoList WithError = new ShortProfileInfoList(new ShortProfileInfo[0]);

        public ShortProfileInfoList(ShortProfileInfo[] shortProfiles)
        {
            ShortProfiles = shortProfiles;
        }

        public ShortProfileInfo[] ShortProfiles { get; }
    }
}
