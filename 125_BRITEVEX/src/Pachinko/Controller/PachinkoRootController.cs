/*
 * Opens a Pachinko game whenever the trigger service reports one, for as long as this controller
 * is started. The GameReceived subscription lives between OnStart and OnStop. Each event looks up
 * a parent controller by the trigger's tag. A PachinkoGameController carrying the board id is then
 * attached to that parent.
 */
using Monosyne;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.Pachinko.Trigger.Service;

namespace BRITEVEX.Pachinko.Controller
{
    public class PachinkoRootController : ControllerBase
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly IPachinkoTriggerNotifierService _pachinkoTrigger;
        private readonly IOverlayFactory _overlayFactory;
        private readonly ModulesOrchestrator _modulesOrchestrator;

        public PachinkoRootController(IControllerFactory controllerFactory, IPachinkoTriggerNotifierService pachinkoTrigger,
            IOverlayFactory overlayFactory, ModulesOrchestrator modulesOrchestrator)
        {
            _controllerFactory = controllerFactory;
            _pachinkoTrigger = pachinkoTrigger;
            _modulesOrchestrator = modulesOrchestrator;
            _overlayFactory = overlayFactory;
        }

        protected override void OnInitialize()
        {
        }

        protected override void OnStart()
        {
            _pachinkoTrigger.GameReceived += OpenPachinko;
        }

        protected override void OnStop()
        {
            _pachinkoTrigger.GameReceived -= OpenPachinko;
        }

        protected override void OnDispose()
        {
        }

        private async void OpenPachinko(string boardId)
        {
            // The parent is resolved per event, so the game opens under whichever controller holds
            // the tag at that moment.
            IControllerBase parentController = _modulesOrchestrator.GetByTag(_pachinkoTrigger.ParentControllerTag);

            // If no controller holds the tag, the event is ignored and no game opens.
            if (parentController != null)
            {
                // The setup callback passes the board id to the game controller before it starts.
                // The child uses the parent's view context and this controller's stop token.
                await parentController.CreateAndAddController<PachinkoGameController, Unit>(_controllerFactory, _overlayFactory,
                    controller => { controller.SetBoardId(boardId); }, null, parentController.ViewContext, StopToken);
            }
        }
    }
}
