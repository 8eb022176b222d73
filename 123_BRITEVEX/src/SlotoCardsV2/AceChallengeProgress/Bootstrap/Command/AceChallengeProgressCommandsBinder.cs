using SM.EventBusExtensions.Commands;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Bootstrap.Command
{
    /// <summary>
    /// Maps the two command names under the "SM.SlotoCardsV2.AceChallengeProgress" prefix to their
    /// command types.
    /// </summary>
    class AceChallengeProgressCommandsBinder : GenericCommandBinder
    {
        public AceChallengeProgressCommandsBinder(EventBus.IEventBusSubscriber subscriber)
            : base(subscriber, "SM.SlotoCardsV2.AceChallengeProgress")
        {
            Bind("CheckAvailabilityAceChallengeProgress").To<CheckAvailabilityEventBusCommand>().Build();
            Bind("ShowAceChallengeProgress").To<ShowAceChallengeProgressEventBusCommand>().Build();
        }
    }
}
