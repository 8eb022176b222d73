/*
 * Opens the recompletion presentation for a context. It does nothing when the view context is
 * missing or no longer alive. Otherwise it disposes an earlier presentation kept in shared storage
 * if that one has not finished, builds a new one, records it in storage and returns its completion
 * task. Keeping the instance in storage lets a later call replace a presentation that is still
 * open.
 */
using System.Threading.Tasks;
using Core.Utils;
using BRITEVEX.AlbumRecompletion.API;
using BRITEVEX.AlbumRecompletion.Bootstrap;
using BRITEVEX.AlbumRecompletion.Recompletion.Command.Storage;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Command
{
    internal class OpenAlbumRecompletionCommand : IOpenAlbumRecompletionCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("OpenAlbumRecompletionCommand");

        private readonly IAlbumRecompletionInstanceStorage _storage;
        private readonly IAlbumRecompletionBuilder _builder;

        public OpenAlbumRecompletionCommand(IAlbumRecompletionInstanceStorage storage,
            IAlbumRecompletionBuilder builder)
        {
            _storage = storage;
            _builder = builder;
        }

        public Task Execute(IAlbumRecompletionContext context)
        {
            if (context.ViewContext == null || !context.ViewContext.IsAlive)
            {
                Log.Error("ViewContext is null or dead!");
                // Returns a finished task so a caller awaiting Execute does not hang when nothing
                // was opened.
                return TaskUtils.CompletedTask;
            }

            if (_storage.RecompletionPresentation != null && !_storage.RecompletionPresentation.Observe().IsCompleted)
            {
                _storage.RecompletionPresentation.Dispose();
            }

            PresentationRoot presentation = _builder.Build(context);
            _storage.RecompletionPresentation = presentation;
            return presentation.Observe();
        }
    }
}
