/*
 * Messaging topic strings for spin, lobby, lobby update and configuration, plus two reward action
 * values, REWARDED and NOT_FOUND.
 */
namespace BRITEVEX.SkuMania.Constants
{
    internal static class SkuManiaMessagingTopics
    {
        public const string SpinMessageTopic = "WATERMARKS-MANIA-SPIN";
        public const string LobbyMessageTopic = "WATERMARKS-MANIA-LOBBY";
        public const string LobbyUpdateMessageTopic = "WATERMARKS-MANIA-LOBBY-UPDATE";
        public const string ConfigurationMessageTopic = "WATERMARKS-MANIA-CONFIGURATION";
    }

    internal static class SkuManiaRewardActions
    {
        public const string RewardedAction = "REWARDED";
        public const string NotFoundAction = "NOT_FOUND";
    }
}
