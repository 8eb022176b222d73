using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.WheelOfStarsV2.Bootstrap.Command
{
    internal class WOSCommandsBinder : GenericCommandBinder
    {
        /// <summary>
        /// Requests sent to the "BRITEVEX.WheelOfStarsV2" topic are routed by command name to the
        /// matching handler type.
        /// </summary>
        public WOSCommandsBinder(IEventBusSubscriber subscriber) : base(subscriber, "BRITEVEX.WheelOfStarsV2")
        {
            
            Bind("OpenWOS")
                .To<OpenWOSEventBusCommand>()
                .Build();

            Bind("GetWOSAvailability")
                .To<GetWOSAvailabilityEventBusCommand>()
                .Build();
        }
    }
}
