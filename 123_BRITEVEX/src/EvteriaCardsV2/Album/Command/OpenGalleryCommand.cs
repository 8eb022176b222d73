/*
 * Opens the gallery by building a new PresentationRoot from the context, storing it in the shared
 * gallery storage and returning a task that ends when that root completes. A stored gallery that
 * is still running is disposed before the new build. Dispose disposes and clears whatever is
 * stored.
 */
using BRITEVEX.SlotoCardsV2.API.Gallery;
using SF.Common.UI;
using BRITEVEX.Viper;
using XLog;
using Core.Utils;
using System.Threading.Tasks;
using BRITEVEX.SlotoCardsV2.Album.Root.Bootstrap;

namespace BRITEVEX.SlotoCardsV2.Album.Command
{
    public class OpenGalleryCommand : IOpenGalleryCommand
    {
        private readonly IGalleryFeatureStorage _storage;
        private readonly IGalleryBuilder _builder;
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(OpenGalleryCommand));

        public OpenGalleryCommand(IGalleryFeatureStorage storage, IGalleryBuilder builder)
        {
            _storage = storage;
            _builder = builder;
        }

        public Task Execute(IGalleryContext context)
        {
            IViewContext viewContext = context.ViewContext;
            // A missing or dead view context only logs an error and returns a completed task,
            // leaving any stored gallery as it is.
            if (viewContext == null || !viewContext.IsAlive)
            {
                Log.Error("ViewContext is null or dead!");
                return TaskUtils.CompletedTask;
            }

            // A stored root that has already completed is replaced without calling Dispose.
            if (_storage.Feature != null && !_storage.Feature.Observe().IsCompleted)
            {
                _storage.Feature.Dispose();
            }

            PresentationRoot root = _builder.Build(context);
            _storage.Feature = root;

            return root.Observe();
        }

        public void Dispose()
        {
            if (_storage.Feature != null)
            {
                _storage.Feature.Dispose();
                _storage.Feature = null;
            }
        }
    }
}
