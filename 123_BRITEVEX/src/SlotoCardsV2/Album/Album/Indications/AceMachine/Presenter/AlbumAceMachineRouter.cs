/*
 * Child presenter that opens the Ace Machine for the current album inside its own child view
 * context. It completes when the show command returns. If the command throws, it shows an error
 * screen and completes after that screen closes. The child context is created when the router is
 * built and disposed with it, so its lifetime follows the router's.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.SlotoCardsV2.AceMachine.Command;
using BRITEVEX.SlotoCardsV2.Album.Common.Storage;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.AceMachine.Presenter
{
    public class AlbumAceMachineRouter : PresenterBase
    {
        private readonly IViewContext _viewContext;
        private readonly IShowAceMachineCommand _showAceMachineCommand;
        private readonly ICollectionInfo _collectionInfo;

        public AlbumAceMachineRouter(IViewContext viewContext, IShowAceMachineCommand showAceMachineCommand, ICollectionInfo collectionInfo )
        {
            // The router owns this child context rather than the parent's context, and OnDispose
            // releases it.
            _viewContext = viewContext.CreateChild();
            _showAceMachineCommand = showAceMachineCommand;
            _collectionInfo = collectionInfo;
        }

        protected override Task OnInitialize()
        {
            // Then comes before Catch here, so the error path also ends in Complete through
            // OnException rather than through Then.
            Observable
                .FromAsync(ShowAceMachine)
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
        }

        private async Task<Unit> ShowAceMachine()
        {
            var albumId = _collectionInfo.AlbumId;
            // The router's dispose token is passed so the command can see that the router was
            // disposed.
            await _showAceMachineCommand.Execute(_viewContext, albumId, DisposeToken);
            return Unit.Nothing;
        }

        private Task<Unit> OnException(Exception e)
        {
            return this.AddChild<ErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
