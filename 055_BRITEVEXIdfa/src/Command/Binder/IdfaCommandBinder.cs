/*
 * Binds the "ShowIdfa" event on the "IdfaTopic" bus topic to IdfaPopupCommand, so publishing that
 * event runs the command.
 */
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Idfa.API.Events;
using BRITEVEX.Idfa.Command;

namespace BRITEVEX.Idfa.Command.Binder
{
    public class IdfaCommandBinder : GenericCommandBinder
    {
        public IdfaCommandBinder(IEventBusSubscriber subscriber)
            : base(subscriber, "IdfaTopic")
        {
            Bind("ShowIdfa").To<IdfaPopupCommand>().Build();
        }
    }
}
