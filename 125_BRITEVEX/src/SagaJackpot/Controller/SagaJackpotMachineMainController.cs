/*
 * Composes the machine-screen saga jackpot controllers: the same request handler and prize pools
 * controller as the lobby, plus SagaJackpotMachineController for slot lifecycle events.
 */
namespace BRITEVEX.SagaJackpot.Controller
{
    using BRITEVEX.AutofacExtensions.Factories;

    public class SagaJackpotMachineMainController : SagaJackpotControllerBase
    {
        public SagaJackpotMachineMainController(IControllerFactory controllerFactory) 
            : base(controllerFactory)
        {
        }

        protected override void AddControllers()
        {
            AddController<SagaJackpotExternalCommunicationController>();
            AddController<SagaJackpotPrizePoolsController>();
            AddController<SagaJackpotMachineController>();
        }
    }
}
