using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Bootstrap.Command
{
    /// <summary>
    /// Maps the two command names under the "BRITEVEX.SlotoCardsV2.AceChallengeProgress" prefix to their
    /// command types.
    /// </summary>
    class AceChallengeProgressCommandsBinder : GenericCommandBinder
    {
        public AceChallengeProgressCommandsBinder(EventBus.IEventBusSubscriber subscriber)
            : base(subscriber, "BRITEVEX.SlotoCardsV2.AceChallengeProgress")
        {
            Bind("CheckAvailabilityAceChallengeProgress").To<CheckAvailabilityEventBusCommand>().Build();
            Bind("ShowAceChallengeProgress").To<ShowAceChallengeProgressEventBusCommand>().Build();
        }
    }
}
