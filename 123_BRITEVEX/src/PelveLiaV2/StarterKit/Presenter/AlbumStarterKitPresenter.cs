/*
 * Places the starter-kit indication view inside the album's container view and runs the indication
 * presenter as a child. The recompletion flag comes from the loading interactor. The presenter
 * completes when that child completes. If the chain throws, the error is logged, an ErrorPresenter
 * child is shown, and completion waits until that child finishes. Disposing clears the container.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using BRITEVEX.SlotoCardsV2.Album.Album.View;
using BRITEVEX.SlotoCardsV2.StarterKit.Interactor;
using BRITEVEX.SlotoCardsV2.StarterKit.View;
using BRITEVEX.Viper;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using XLog;

namespace BRITEVEX.SlotoCardsV2.StarterKit.Presenter
{
    internal class AlbumStarterKitPresenter : PresenterBase
    {
        private readonly IAlbumStarterKitView _containerView;
        private readonly IStarterKitLoadingInteractor _loadingInteractor;
        private readonly IAlbumStarterKitIndicationView _indicationView;

        public AlbumStarterKitPresenter(
            IAlbumStarterKitView containerView,
            IStarterKitLoadingInteractor loadingInteractor,
            IAlbumStarterKitIndicationView indicationView)
        {
            _loadingInteractor = loadingInteractor;
            _indicationView = indicationView;
            _containerView = containerView;
        }

        #region Overrides of PresenterBase

        protected override Task OnInitialize()
        {
            // The node is attached before the child presenter starts, so the indication view is
            // already in the container when the child works on it.
            _containerView.AddChildNode(_indicationView.Node);
            
            Observable
                .FromAsync(ShowIndicationView)
                .Then(Complete)
                .Catch(OnError);

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            // Removes what OnInitialize added to the container.
            _containerView.Clear();
        }

        #endregion

        private async Task<Unit> ShowIndicationView()
        {
            var parameters = new AlbumStarterKitIndicationPresenter.Params(_loadingInteractor.IsRecompletion);
            // Awaiting Observe ties this presenter's completion to the child's completion.
            await AddChild<AlbumStarterKitIndicationPresenter, AlbumStarterKitIndicationPresenter.Params>(parameters).Observe();
            return Unit.Nothing;
        }

        private Task<Unit> OnError(Exception exception)
        {
            Log.Error("Error", exception);

            // Completion is deferred until the error presenter finishes, so the caller sees one
            // completion either way.
            return AddChild<ErrorPresenter>()
                .Observe()
                .Then(Complete);
        }

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AlbumStarterKitPresenter));
    }
}
