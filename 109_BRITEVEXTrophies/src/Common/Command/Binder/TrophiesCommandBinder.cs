using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.Trophies.Common.Command.Binder
{
    /// <summary>
    /// Registers this module's bus commands under the "BRITEVEX.Trophies" topic.
    /// </summary>
    public class TrophiesCommandBinder : GenericCommandBinder
    {
        public TrophiesCommandBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.Trophies")
        {
            Bind("GetTrophiesEligibleMachines").To<GetTrophiesMachinesEvenBusCommand>().Build();
        }
    }
}
