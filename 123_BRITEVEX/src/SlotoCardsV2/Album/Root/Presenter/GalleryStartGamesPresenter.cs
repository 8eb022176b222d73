/*
 * Plays the wild card games at gallery start. It creates a child of the given view context, runs
 * the show-wild-card command in CollectOrder mode with an empty list, and completes when the
 * command's task finishes; the child context is disposed along with the presenter.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using SF.Common;
using BRITEVEX.Viper;
using BRITEVEX.SlotoCardsV2.Album.WildCard.Command;
using BRITEVEX.SlotoCardsV2.API.WildCard;

namespace BRITEVEX.SlotoCardsV2.Album.Root.Presenter
{
    internal class GalleryStartGamesPresenter : PresenterBase
    {
        private readonly IShowWildCardCommand _showWildCardCommand;
        private readonly SF.Common.UI.IViewContext _viewContext;

        public GalleryStartGamesPresenter(SF.Common.UI.IViewContext viewContext, IShowWildCardCommand wildCardCommand)
        {
            // The child context is created in the constructor, so OnDispose has one to dispose
            // even if initialization never ran.
            _viewContext = viewContext.CreateChild();
            _showWildCardCommand = wildCardCommand;
        }

        protected override Task OnInitialize()
        {
            StartGames();
            return Task.CompletedTask;
        }

        protected override void OnDispose() { _viewContext.Dispose(); }

        private void StartGames()
        {
            var context = new ShowWildCardContext(_viewContext, WildCardPlayMode.CollectOrder, new List<string>());
            _showWildCardCommand.Execute(context).Then(Complete, DisposeToken);
        }
    }
}
