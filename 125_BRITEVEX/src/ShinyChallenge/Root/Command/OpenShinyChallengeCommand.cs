/*
 * Starts the shiny challenge feature. It returns a finished task when the view context is null or
 * no longer alive. Otherwise it disposes any stored feature that has not completed, builds a new
 * one from the context and stores it. It then returns the task from observing the new feature. The
 * feature is stored before it is observed, so a later call can find it and dispose it while it is
 * still running.
 */
using System.Threading.Tasks;
using BRITEVEX.ShinyChallenge.Api.Context;
using BRITEVEX.ShinyChallenge.Bootstrap;
using BRITEVEX.Viper.Extensions.Storage;
using XLog;

namespace BRITEVEX.ShinyChallenge.Root.Command
{
    class OpenShinyChallengeCommand : IOpenShinyChallengeCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OpenShinyChallengeCommand));
        private readonly IShinyChallengeBuilder _featureBuilder;
        private readonly IViperFeatureStorage _featureStorage;

        public OpenShinyChallengeCommand(
            IShinyChallengeBuilder featureBuilder,
            IViperFeatureStorage featureStorage)
        {
            _featureBuilder = featureBuilder;
            _featureStorage = featureStorage;
        }

        public Task Execute(IShinyChallengeContext context)
        {
            // A missing or dead view context is only logged, and the completed task lets awaiting
            // callers go on without any feature being built or replaced.
            if (context.ViewContext == null || !context.ViewContext.IsAlive)
            {
                Log.Error("ViewContext is null or disposed");
                return Task.CompletedTask;
            }

            // Dispose previous cards feature if not completed
            if (_featureStorage.Feature != null
                && !_featureStorage.Feature.Completed)
            {
                _featureStorage.Feature.Dispose();
            }

            var feature = _featureBuilder.Build(context);
            _featureStorage.Feature = feature;
            return feature.Observe();
        }
    }
}
