/*
 * Binds the "ChoosePromoShow" command on the "ChoosePromo" topic to ShowChoosePromoCommand.
 */
using EventBus;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.ChoosePromo.Command
{
    public class ChoosePromoCommandsBinder : GenericCommandBinder
    {
        public ChoosePromoCommandsBinder(IEventBusSubscriber subscriber) :
            base(subscriber, "ChoosePromo")
        {
            Bind("ChoosePromoShow").To<ShowChoosePromoCommand>().Build();
        }
    }
}
