using BRITEVEX.EventBusExtensions.Commands;
using EventBus;

namespace BRITEVEX.SlotoCardsV2.UnlockShinySets.Command
{
    /// <summary>
    /// The two commands the cards-received flow and the shiny set's collect ask of "BRITEVEX.SlotoCardsV2.UnlockShinySets".
    /// </summary>
    internal class UnlockShinySetsCommandsBinder : GenericCommandBinder
    {
        public UnlockShinySetsCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.SlotoCardsV2.UnlockShinySets")
        {
            Bind("CheckUnlockedShinySets").To<CheckUnlockedShinySetsEventBusCommand>().Build();
            Bind("ShowUnlockedShinySets").To<ShowUnlockedShinySetsEventBusCommand>().Build();
        }
    }
}
