namespace BRITEVEX.Dashes.Rewards
{
    public class DashesRewardsEventBus
    {
        public static string InternalTopic = "BRITEVEX.Dashes.Rewards";

        public static string CollectStarted = "CollectStarted";

        public static string CollectFinished = "CollectFinished";
    }
}
