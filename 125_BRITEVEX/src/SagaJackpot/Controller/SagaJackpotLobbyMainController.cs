/*
 * Composes the lobby's saga jackpot controllers: the event bus request handler and the prize pools
 * controller, with no machine-specific controller.
 */
namespace BRITEVEX.SagaJackpot.Controller
{
    using BRITEVEX.AutofacExtensions.Factories;

    public class SagaJackpotLobbyMainController : SagaJackpotControllerBase
    {
        public SagaJackpotLobbyMainController(IControllerFactory controllerFactory) 
            : base(controllerFactory)
        {
        }

        protected override void AddControllers()
        {
            AddController<SagaJackpotExternalCommunicationController>();
            AddController<SagaJackpotPrizePoolsController>();
        }
    }
}
