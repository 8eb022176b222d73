namespace BRITEVEX.Profile.API.Events.Params
{
    /// <summary>"BRITEVEX.Profile"/"GetShortProfileList": the players whose short profiles are asked.</summary>
    public class ShortProfileGettingParams
    {
        public ShortProfileGettingParams(string[] userIds)
        {
            UserIds = userIds;
        }

        public string[] UserIds { get; }
    }
}
