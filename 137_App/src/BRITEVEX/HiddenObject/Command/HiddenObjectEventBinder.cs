using BRITEVEX.EventBusExtensions.Commands;
using EventBus;

namespace BRITEVEX.HiddenObject.Command
{
    /// <summary>
    /// The hidden-object commands on its topic ("SM.HiddenObjects", as the tutorial's steps name it): the time left in
    /// the running round.
    /// </summary>
    public class HiddenObjectEventBinder : GenericCommandBinder
    {
        public HiddenObjectEventBinder(IEventBusSubscriber subscriber)
            : base(subscriber, "SM.HiddenObjects")
        {
            Bind("GetLeftTimeInRound").To<GetTimeLeftInRoundCommand>().Build();
        }
    }
}
