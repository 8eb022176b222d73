/*
 * Holds the event-bus topic name for the video player.
 */
namespace BRITEVEX.CubsAndJoeysFtueBonus.Contracts
{
    static class EventBusContractsTopics
    {
        public const string SMVideoPlayerTopic = "BRITEVEX.VideoPlayer";
    }
}
