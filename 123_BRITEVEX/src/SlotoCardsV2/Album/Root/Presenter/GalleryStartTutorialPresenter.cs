/*
 * Shows the intro tutorial for the current album when the gallery starts. It loads the current
 * album, runs the tutorial command with that album's id and iteration in its own child view
 * context, and then completes. A null album skips the tutorial but still reaches Complete. Any
 * failure along the chain shows an error presenter and completes the presenter once it closes.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using Monosyne;
using SF.Common;
using BRITEVEX.Viper;
using BRITEVEX.SlotoCardsV2.API.Gallery;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Common.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Model;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.API;
using BRITEVEX.SlotoCardsV2.Tutorial.Intro.Command;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Presenter
{
    internal class GalleryStartTutorialPresenter : PresenterBase
    {
        private readonly ILoadCurrentAlbumCommand _loadCurrentAlbumCommand;
        private readonly IShowTutorialCommand _showTutorialCommand;
        private readonly SF.Common.UI.IViewContext _viewContext;

        public GalleryStartTutorialPresenter(SF.Common.UI.IViewContext viewContext, ILoadCurrentAlbumCommand loadCurrentAlbumCommand, IShowTutorialCommand showTutorialCommand)
        {
            _loadCurrentAlbumCommand = loadCurrentAlbumCommand;
            _showTutorialCommand = showTutorialCommand;
            // The tutorial runs in its own child of the given view context, which this presenter
            // disposes in OnDispose.
            _viewContext = viewContext.CreateChild();
        }

        protected override Task OnInitialize()
        {
            Observable
                .FromAsync(LoadCurrentAlbum)
                .Then(TryShowIntroTutorial, DisposeToken)
                .Then(Complete, DisposeToken)
                .Catch<Unit>(OnException, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose() { _viewContext.Dispose(); }

        private Task<AlbumState> LoadCurrentAlbum() { return _loadCurrentAlbumCommand.Execute(false, false); }

        private async Task<Unit> TryShowIntroTutorial(AlbumState currentAlbum)
        {
            if (currentAlbum != null)
            {
                // The tutorial is awaited, so Complete runs only after it ends; the true flag is
                // passed to GalleryTutorialContext as given.
                await _showTutorialCommand.Execute(new GalleryTutorialContext(currentAlbum.Id, currentAlbum.Iteration, true, _viewContext));
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// The exception is not inspected; the error presenter is shown, and this presenter
        /// completes once it finishes.
        /// </summary>
        private Task<Unit> OnException(Exception e) { return AddChild<ErrorPresenter>().Observe().Then(Complete, DisposeToken); }
    }
}
