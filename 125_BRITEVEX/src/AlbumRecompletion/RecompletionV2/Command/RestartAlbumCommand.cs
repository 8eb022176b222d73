/*
 * Starts the restart-album flow. It disposes any earlier presentation that is still running,
 * builds a new one from the context, stores it and returns its completion task. Storage holds a
 * single presentation, so a repeated Execute replaces a running flow rather than adding a second
 * one.
 */
using BRITEVEX.AlbumRecompletion.RecompletionV2.Bootstrap;
using System.Threading.Tasks;
using XLog;
using BRITEVEX.AlbumRecompletion.API.Restart;
using BRITEVEX.AlbumRecompletion.RecompletionV2.Command.Storage;

namespace BRITEVEX.AlbumRecompletion.RecompletionV2.Command
{
    internal class RestartAlbumCommand : IRestartAlbumCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(RestartAlbumCommand));
        private readonly IRestartAlbumFeatureInstanceStorage _storage;
        private readonly IRestartAlbumBuilder _builder;

        public RestartAlbumCommand(IRestartAlbumFeatureInstanceStorage storage,
            IRestartAlbumBuilder builder)
        {
            _storage = storage;
            _builder = builder;
        }

        public Task Execute(IRestartAlbumContext context)
        {
            // A missing or dead view context is logged and yields an already completed task rather
            // than an exception.
            if (context.ViewContext is null || !context.ViewContext.IsAlive)
            {
                Log.Error($"{nameof(context.ViewContext)} is null or dead!");
                return Task.CompletedTask;
            }

            if (_storage.Presentation is object && !_storage.Presentation.Observe().IsCompleted)
            {
                _storage.Presentation.Dispose();
            }

            var presentation = _builder.Build(context);
            _storage.Presentation = presentation;
            return presentation.Observe();
        }
    }
}
