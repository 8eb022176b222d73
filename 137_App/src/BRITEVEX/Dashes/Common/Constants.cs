// The program's own dashes bus names (125/Dashes), written from their callers: the arena's topic, its open request
// (answered by DashesArenaActivationController), the tab it asks for (ChangesDashesTab) and the tab it tells was opened
// (DashesTabChanged), as DashesArenaController subscribes and publishes them.
namespace BRITEVEX.Dashes.Common
{
    public static class Constants
    {
        public const string SubFeatureContextName = "BRITEVEX.Dashes";
        public const string OpenDashesMessageName = "OpenDashesArena";
        public const string DashesChangeTabMessage = "ChangesDashesTab";
        public const string DashesOpenTabMessage = "DashesTabChanged";
        public const int RewardScrollTabType = (int)DashesTabType.Rewards;
    }
}
