/*
 * Opens the hunt feature for a context. It first rejects a missing or dead view context and
 * disposes any unfinished feature already held in storage. It then logs the open source to
 * analytics, builds the new feature, stores it and returns a task that ends with the feature's
 * result.
 */
using System.Threading.Tasks;
using BRITEVEX.XHunt.API.Context;
using BRITEVEX.XHunt.API.Interfaces;
using BRITEVEX.XHunt.Arena.Analytics;
using BRITEVEX.XHunt.Bootstrap;
using BRITEVEX.XHunt.Root.Context;
using BRITEVEX.XHunt.Root.Storage;
using XLog;

namespace BRITEVEX.XHunt.Root.Command
{
    internal class OpenXHuntCommand : IOpenXHuntCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("OpenXHuntCommand");
        private readonly IXHuntBuilder _featureBuilder;
        private readonly IXHuntFeatureStorage _featureStorage;
        private readonly IXHuntArenaAnalytics _analytics;

        public OpenXHuntCommand(IXHuntBuilder featureBuilder, IXHuntFeatureStorage featureStorage, IXHuntArenaAnalytics analytics)
        {
            _featureBuilder = featureBuilder;
            _featureStorage = featureStorage;
            _analytics = analytics;
        }

        public Task<bool> Execute(IXHuntContext context)
        {
            // A rejected context returns false without touching the stored feature or logging
            // analytics.
            if (context.ViewContext == null || !context.ViewContext.IsAlive)
            {
                Log.Error("ViewContext is null or disposed");
                return Task.FromResult(false);
            }

            // Disposing an unfinished feature before building the new one keeps two features from
            // running at once; a completed one is simply replaced.
            if (_featureStorage.Feature != null && !_featureStorage.Feature.Completed)
            {
                _featureStorage.Feature.Dispose();
            }

            _analytics.LogXHuntOpened(context.OpenSource);

            var feature = _featureBuilder.Build(context);
            // The feature is stored before its result is observed, so the next Execute call can
            // find and dispose it while it is still running.
            _featureStorage.Feature = feature;
        
            return feature.ObserveWithResult();
        }
    }
}
