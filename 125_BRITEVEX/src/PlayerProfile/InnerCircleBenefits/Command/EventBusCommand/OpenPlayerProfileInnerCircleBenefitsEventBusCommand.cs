/*
 * Opens the Inner Circle benefits screen in answer to an event-bus message. The binder hands the
 * message to the event-bus command, which receives the parent controller as its payload. That
 * command first checks that opening is still valid and then delegates to the same open command the
 * profile home page uses.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using SF.Common.Controllers.Infra;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.PlayerProfile.InnerCircleBenefits.Command.EventBusCommand
{
    public class OpenPlayerProfileInnerCircleBenefitsEventBusCommand : EventBusCommand<IControllerBase>
    {
        private readonly IOpenPlayerProfileInnerCircleBenefitsCommand _openPlayerProfileInnerCircleBenefitsCommand;
        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;

        public OpenPlayerProfileInnerCircleBenefitsEventBusCommand(ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IInnerCircleAvailableSettings innerCircleAvailableSettings,
            IOpenPlayerProfileInnerCircleBenefitsCommand openPlayerProfileInnerCircleBenefitsCommand) : base(responseWithTopic, busService)
        {
            _innerCircleAvailableSettings = innerCircleAvailableSettings;
            _openPlayerProfileInnerCircleBenefitsCommand = openPlayerProfileInnerCircleBenefitsCommand;
        }

        /// <summary>
        /// Returns without opening anything when the parent controller or its view context is no
        /// longer alive, or when Inner Circle is not available. In each of these cases the returned
        /// task simply completes.
        /// </summary>
        protected override async Task ProcessCommand(IControllerBase parentController)
        {
            if (!parentController.IsAlive() || !parentController.ViewContext.IsAlive || !_innerCircleAvailableSettings.IsAvailable)
            {
                return;
            }

            await _openPlayerProfileInnerCircleBenefitsCommand.Execute(parentController);
        }
    }


    /// <summary>
    /// Routes the "OpenInnerCircleBenefits" message on the "BRITEVEX.PlayerProfile" topic to the
    /// event-bus command above.
    /// </summary>
    public class PlayerProfileInnerCircleBenefitsCommandsBinder : GenericCommandBinder
    {
        public PlayerProfileInnerCircleBenefitsCommandsBinder(IEventBusSubscriber subscriber)
            : base(subscriber, "BRITEVEX.PlayerProfile")
        {
            // Each OpenInnerCircleBenefits message on this topic is processed by
            // OpenPlayerProfileInnerCircleBenefitsEventBusCommand.
            Bind("OpenInnerCircleBenefits").To<OpenPlayerProfileInnerCircleBenefitsEventBusCommand>().Build();
        }
    }
}
