/*
 * Opens the gallery for an archived album. On initialisation it builds a GalleryContext from the
 * observed view context and from the album id, iteration and aggregation flag in its parameters,
 * marks the source as Archive, and runs the open-gallery command. The command is not awaited, so
 * initialisation completes at once. Disposal has nothing to release.
 */
using SF.Common.View.Communication;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.SlotoCardsV2.Album.Command;
using BRITEVEX.Viper;
using System.Threading.Tasks;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Presenter
{
    public class ArchivedGalleryRouter : PresenterBase
    {
        private readonly IObservableViewContext _observableViewContext;
        private readonly IOpenGalleryCommand _openGalleryCommand;
        private readonly ArchivedGalleryRouterParameters _parameters;
    
        public ArchivedGalleryRouter(
            IObservableViewContext observableViewContext,
            IOpenGalleryCommand openGalleryCommand,
            ArchivedGalleryRouterParameters parameters)
        {
            _observableViewContext = observableViewContext;
            _openGalleryCommand = openGalleryCommand;
            _parameters = parameters;
        }

        protected override Task OnInitialize()
        {
            var galleryContext = new GalleryContext(_observableViewContext.ViewContext, _parameters.AlbumId,
                _parameters.IterationId, GalleryOpenSource.Archive, _parameters.AggregateIterations);

            _openGalleryCommand.Execute(galleryContext);
            
            return Task.CompletedTask;
        }
        
        protected override void OnDispose()
        {
        }
    }
}
