/*
 * Starts a Whammy minigame and returns a task for its boolean result. A null or dead view context
 * logs an error and yields false at once. Otherwise any stored feature that has not completed is
 * disposed, and a new presentation is built from the context. That presentation is stored as the
 * current feature and observed for its result.
 */
using System.Threading.Tasks;
using BRITEVEX.WhammyMinigame.Root.Storage;
using XLog;
using BRITEVEX.WhammyMinigame.Root.Bootstrapper;
using BRITEVEX.WhammyMinigame.Api.Context;

namespace BRITEVEX.WhammyMinigame.Root.Command
{
    public class WhammyMinigameStartGameCommand : IWhammyMinigameStartGameCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(WhammyMinigameStartGameCommand));

        private readonly IWhammyMinigameBuilder _featureBuilder;
        private readonly IWhammyMinigameFeatureStorage _featureStorage;


        public WhammyMinigameStartGameCommand(IWhammyMinigameBuilder featureBuilder, IWhammyMinigameFeatureStorage featureStorage)
        {
            _featureBuilder = featureBuilder;
            _featureStorage = featureStorage;

        }

        public Task<bool> Execute(IWhammyMinigameContext context)
        {
            if (context.ViewContext == null || !context.ViewContext.IsAlive)
            {
                Log.Error("ViewContext is null or disposed");
                return Task.FromResult(false);
            }

            // Only an unfinished previous feature is disposed; a completed one is simply replaced
            // in storage on the next line.
            if (_featureStorage.Feature != null && !_featureStorage.Feature.Completed)
            {
                _featureStorage.Feature.Dispose();
            }

            var featureRoot = _featureBuilder.Build(context);
            _featureStorage.Feature = featureRoot;

            return featureRoot.ObserveWithResult();
        }
    }
}
