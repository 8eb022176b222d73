/*
 * Handles the show command. When verification rejects the context, it returns a completed task and
 * builds nothing. Otherwise it builds the feature for the context and returns the task from
 * Observe on it.
 */
using System.Threading.Tasks;
using Core.Utils;
using EventBus;
using EventBus.Extensions.Commands;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Api.Context;
using BRITEVEX.SlotoCardsV2.AceChallengeProgress.Common.Verification;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.AceChallengeProgress.Bootstrap.Command
{
    class ShowAceChallengeProgressEventBusCommand : EventBusCommand<AceChallengeProgressContext>
    {
        private readonly IAceChallengeProgressVerification _aceChallengeProgressVerification;
        private readonly IAceChallengeProgressFeatureBuilder _featureBuilder;

        public ShowAceChallengeProgressEventBusCommand(ResponseWithTopic responseWithTopic, IEventBusService busService,
            IAceChallengeProgressVerification aceChallengeProgressVerification,
            IAceChallengeProgressFeatureBuilder featureBuilder) : base(responseWithTopic, busService)
        {
            _aceChallengeProgressVerification = aceChallengeProgressVerification;
            _featureBuilder = featureBuilder;
        }

        protected override Task ProcessCommand(AceChallengeProgressContext context)
        {
            if (!_aceChallengeProgressVerification.VerifyAvailabilityAceChallengeProgress(context))
            {
                // Completing without building lets the caller finish at once when the feature is
                // unavailable.
                return TaskUtils.CompletedTask;
            }

            // The direct cast throws InvalidCastException if the builder returns anything other
            // than a HierarchicalContainer<PresenterBase>.
            var feature = (HierarchicalContainer<PresenterBase>)_featureBuilder.BuildFeature(context, false);
            return feature.Observe();
        }
    }
}
