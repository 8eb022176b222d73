/*
 * Names the event-bus notification for playing a video through the assets service.
 */
namespace BRITEVEX.CubsAndJoeysFtueBonus.Contracts
{
    static class EventBusContractsEvents
    {
        public const string PlayVideoByAssetsServiceNotification = "PlayVideoByAssetsService";
    }
}
