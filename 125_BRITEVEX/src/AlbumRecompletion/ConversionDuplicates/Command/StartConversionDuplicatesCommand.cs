/*
 * Opens the duplicates conversion flow. It checks the view context and disposes any unfinished
 * presentation kept in the shared storage. It then builds a new presentation, stores it, and
 * returns a task that yields that presentation's boolean result.
 */
using System.Threading.Tasks;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.Bootstrap;
using BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command.Storage;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.AlbumRecompletion.ConversionDuplicates.Command
{
    internal class StartConversionDuplicatesCommand : IStartConversionDuplicatesCommand
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("StartConversionDuplicatesCommand");

        private readonly IConversionDuplicatesInstanceStorage _storage;
        private readonly IConversionDuplicatesBuilder _builder;

        public StartConversionDuplicatesCommand(
            IConversionDuplicatesInstanceStorage storage,
            IConversionDuplicatesBuilder builder)
        {
            _storage = storage;
            _builder = builder;
        }

        public Task<bool> Execute(IConversionDuplicatesContext context)
        {
            var viewContext = context.ViewContext;
            // A missing or dead view context logs an error and yields false at once, without
            // building anything.
            if (viewContext == null || !viewContext.IsAlive)
            {
                Log.Error("ViewContext is null or dead!");
                return Task.FromResult(false);
            }

            // Only an unfinished presentation is disposed, and a completed one is simply
            // overwritten, so a repeated call does not leave the earlier flow open beside the new
            // one.
            if (_storage.Presentation != null && !_storage.Presentation.Observe().IsCompleted)
            {
                _storage.Presentation.Dispose();
            }

            var presentation = _builder.Build(context);

            // The new presentation is stored before its task is returned so that the next call can
            // find it and dispose it.
            _storage.Presentation = presentation;
            return presentation.ObserveWithResult();
        }
    }
}
