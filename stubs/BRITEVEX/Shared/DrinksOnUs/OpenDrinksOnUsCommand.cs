// Stand-in for the framework's drinks-on-us opening (BRITEVEX.Shared.DrinksOnUs.OpenDrinksOnUsCommand): the drinks-on-us
// bonus a purchase gave is opened in the view context; the feature is not in the tree, so the request is published
// ("DrinksOnUs"/"OpenDrinksOnUs", the view context's id) for whoever shows it.
using System.Threading.Tasks;
using EventBus;
using SF.Common.Controllers.Infra;
using SF.Common.UI;

namespace BRITEVEX.Shared.DrinksOnUs
{
    public class OpenDrinksOnUsCommand
    {
        private readonly IEventBusPublisher _eventBusPublisher;

        public OpenDrinksOnUsCommand(IEventBusPublisher eventBusPublisher)
        {
            _eventBusPublisher = eventBusPublisher;
        }

        public Task Execute(IControllerBase controller, IViewContext viewContext, bool fromInbox)
        {
            _eventBusPublisher.Publish("DrinksOnUs", "OpenDrinksOnUs", viewContext?.Id);
            return Task.CompletedTask;
        }
    }
}
