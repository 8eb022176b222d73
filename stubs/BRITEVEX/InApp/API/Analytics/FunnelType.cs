// Stand-in for the in-app API's analytics funnels (BRITEVEX.InApp.API.Analytics.FunnelType): where a message was shown.
namespace BRITEVEX.InApp.API.Analytics
{
    public enum FunnelType
    {
        InApp,
        NewsFeed,
    }
}
