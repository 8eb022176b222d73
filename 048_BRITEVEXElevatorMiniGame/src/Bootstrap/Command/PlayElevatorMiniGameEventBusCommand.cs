/*
 * Handles the play event from the event bus by checking the parameters and the game context, then
 * building the elevator mini game feature.
 */
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.ElevatorMiniGame.Api.Parameters;
using BRITEVEX.ElevatorMiniGame.Common.Configuration;
using Core.Utils;

namespace BRITEVEX.ElevatorMiniGame.Bootstrap.Command
{
    internal class PlayElevatorMiniGameEventBusCommand :
        EventBusCommand<ElevatorMiniGamePlayParameters>
    {
        private readonly IElevatorMiniGameVerificator _featureVerification;
        private readonly IElevatorMiniGameFeatureBuilder _featureBuilder;

        public PlayElevatorMiniGameEventBusCommand(
            ResponseWithTopic responseWithTopic,
            IEventBusService busService,
            IElevatorMiniGameVerificator featureVerification,
            IElevatorMiniGameFeatureBuilder featureBuilder)
            : base(responseWithTopic, busService)
        {
            _featureVerification = featureVerification;
            _featureBuilder = featureBuilder;
        }

        protected override Task ProcessCommand(ElevatorMiniGamePlayParameters parameters)
        {
            // A missing payload, or a context the verificator rejects, ends the command as an
            // already completed task, so nothing is built and no error is raised.
            if (parameters == null)
            {
                return TaskUtils.CompletedTask;
            }

            if (!_featureVerification.VerifyHeroGameContext(parameters.MiniGameContext))
            {
                return TaskUtils.CompletedTask;
            }

            // The false argument goes unchanged to the feature builder, and the build task is
            // passed through Observe before being returned.
            return _featureBuilder.BuildFeature(parameters, false)
                .Observe();
        }
    }
}
