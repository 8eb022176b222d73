/*
 * Loads the album cover and the primary and secondary backgrounds into the view. InitializeView
 * starts all three interactor URL requests before awaiting any of them, so they run concurrently,
 * and Task.WhenAll finishes only when each one has ended. Initialization returns this chain, so it
 * waits for the backgrounds. If a request fails, the Catch handler calls Complete and yields
 * Unit.Nothing.
 */
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Album.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.Viper;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Presenter
{
    public class AlbumBgPresenter : PresenterBase
    {
        private readonly IAlbumBgView _view;
        private readonly IAlbumBgInteractor _interactor;

        public AlbumBgPresenter(IAlbumBgView view, IAlbumBgInteractor interactor)
        {
            _view = view;
            _interactor = interactor;
        }

        protected override Task OnInitialize()
        {
            return Observable.FromAsync(InitializeView)
                .Catch(e => Complete(), Unit.Nothing, DisposeToken);
        }

        protected override void OnDispose() { }
        
        private async Task<Unit> InitializeView()
        {
            // Each helper returns its task without awaiting it, so the three requests overlap. A
            // fault in one still lets the others finish before WhenAll reports it.
            var coverTask = InitializeCover();
            var primaryTask = InitializePrimaryBg();
            var secondaryTask = InitializeSecondaryBg();
            
            await Task.WhenAll(coverTask, primaryTask, secondaryTask);
            
            return Unit.Nothing;
        }

        private Task<Unit> InitializeCover()
        {
            return _interactor.GetCoverUrl()
                .Then(coverUrl => _view.SetCover(coverUrl), DisposeToken);
        }
        
        private Task<Unit> InitializePrimaryBg()
        {
            return _interactor.GetPrimaryBgUrl()
                .Then(bgUrl => _view.SetPrimaryBg(bgUrl), DisposeToken);
        }
        
        private Task<Unit> InitializeSecondaryBg()
        {
            return _interactor.GetSecondaryBgUrl()
                .Then(bgUrl => _view.SetSecondaryBg(bgUrl), DisposeToken);
        }
    }
}
