using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.Relogin.Command.Binder
{
    public class ReloginCommandBinder : GenericCommandBinder
    {
        public ReloginCommandBinder(IEventBusSubscriber subscriber)
            : base(subscriber, "BRITEVEX.Relogin")
        {
            // Routes ReloginEvent messages on the BRITEVEX.Relogin topic to ReloginCommand.
            Bind("ReloginEvent").To<ReloginCommand>().Build();
        }
    }
}
