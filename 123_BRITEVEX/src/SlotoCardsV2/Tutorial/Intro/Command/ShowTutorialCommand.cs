/*
 * Starts one tutorial run and returns a task that finishes when the run ends. It refuses to start
 * without a live view context. It disposes an earlier root kept in TutorialInstanceStorage if that
 * root is still running, so only one run is active at a time. It then builds a new root and stores
 * it for the next call.
 */
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Bootstrap;
using BRITEVEX.Viper;
using XLog;
using Core.Utils;

namespace BRITEVEX.SlotoCardsV2.Tutorial.Intro.Command
{
    internal class ShowTutorialCommand : IShowTutorialCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("ShowTutorialCommand");

        private readonly IGalleryTutorialBuilder _featureBuilder;
        private readonly ITutorialInstanceStorage _storage;

        public ShowTutorialCommand(IGalleryTutorialBuilder builder, ITutorialInstanceStorage storage)
        {
            _featureBuilder = builder;
            _storage = storage;
        }

        public Task Execute(IGalleryTutorialContext context)
        {
            var viewContext = context.ViewContext;
            if (viewContext is null || !viewContext.IsAlive)
            {
                Log.Error("ViewContext is null or dead!");
                return TaskUtils.CompletedTask;
            }

            // A root whose Observe task has completed has already finished and is left alone. Only
            // a pending one is disposed.
            if (_storage.Instance != null && !_storage.Instance.Observe().IsCompleted)
            {
                _storage.Instance.Dispose();
            }

            PresentationRoot featureRoot = _featureBuilder.Build(context);
            _storage.Instance = featureRoot;

            return featureRoot.Observe();
        }
    }
}
