/*
 * Attaches the unlock-feature subscription controller under the slot container controller when the
 * creation command arrives. ProcessCommand looks up the orchestrator's controller tagged
 * "SlotController" and builds an UnlockFeatureSubscriptionController that shares that controller's
 * view context and view. It then adds the new controller as a child; the command parameter is not
 * read.
 */
using System.Threading.Tasks;
using Core.UI;
using Core.Utils;
using EventBus;
using EventBus.Extensions.Commands;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions;
using BRITEVEX.EventBusExtensions.ProxyParams;
using BRITEVEX.Orchestrator.Registration;
using BRITEVEX.UnlockFeature.Controllers;

namespace BRITEVEX.UnlockFeature.Command
{
    public class CreateUnlockFeatureSubscriptionCommand : EventBusCommand<ControllerCreationParams>
    {
        private readonly IControllerFactory _controllerFactory;
        private readonly ModulesOrchestrator _orchestrator;

        public CreateUnlockFeatureSubscriptionCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IControllerFactory controllerFactory, ModulesOrchestrator orchestrator) : base(responseWithTopic, busService)
        {
            _controllerFactory = controllerFactory;
            _orchestrator = orchestrator;
        }

        protected override Task ProcessCommand(ControllerCreationParams param)
        {
            var slotsContainerController = _orchestrator.GetByTag("SlotController");
            // With no slot controller registered, nothing is created and the command still
            // completes normally.
            if (slotsContainerController != null) 
            {
                // The view context is cast to IViewContext<ContainerNode> for the canvas; any
                // other context type makes this cast throw InvalidCastException.
                var controller = _controllerFactory
                    .CreateEx<UnlockFeatureSubscriptionController>()
                    .WithContext(slotsContainerController.ViewContext)
                    .WithCanvas(((IViewContext<ContainerNode>)slotsContainerController.ViewContext).View)
                    .Build();
                
                slotsContainerController.AddController(controller);
            }

            // All work here is synchronous, so an already completed task is returned.
            return TaskUtils.CompletedTask;
        }
    }
}
