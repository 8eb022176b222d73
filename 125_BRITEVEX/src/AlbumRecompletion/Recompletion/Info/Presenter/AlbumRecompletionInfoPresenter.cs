/*
 * Runs the recompletion info popup. It fetches the how-to screen URL through the interactor, hands
 * it to the view, and then shows the view as a modal in a child view context. It completes when
 * the modal closes. Any failure in that chain starts an error presenter child, and this presenter
 * completes after that child does.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AlbumRecompletion.Recompletion.ErrorHandling;
using BRITEVEX.AlbumRecompletion.Recompletion.Info.Interactor;
using BRITEVEX.AlbumRecompletion.Recompletion.Info.View;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Info.Presenter
{
    internal class AlbumRecompletionInfoPresenter : PresenterBase
    {
        private readonly IAlbumRecompletionInfoInteractor _interactor;
        private readonly IAlbumRecompletionInfoView _view;
        private readonly IViewContext _viewContext;

        public AlbumRecompletionInfoPresenter(IAlbumRecompletionInfoInteractor interactor,
            IAlbumRecompletionInfoView view,
            IViewContext viewContext)
        {
            _interactor = interactor;
            _view = view;

            _viewContext = viewContext.CreateChild();
        }

        protected override Task OnInitialize()
        {
            // The URL is applied before ShowModal so the popup opens with its image already set.
            // Catch comes last so a failed fetch and a failed modal are handled the same way.
            return Observable.FromAsync(ApplyScreenUrl)
                .Then(() => _viewContext.ShowModal(_view, DisposeToken))
                .Then(Complete, DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        protected override void OnDispose()
        {
            _viewContext.Dispose();
        }

        private Task<Unit> ApplyScreenUrl()
        {
            return _interactor.GetHowToScreenUrl()
                .Then(_view.SetScreenUrl, DisposeToken);
        }

        /// <summary>
        /// The exception is not inspected, so every error leads to the same error popup.
        /// </summary>
        private Task<Unit> OnException(Exception e)
        {
            return AddChild<AlbumRecompletionErrorPresenter>()
                .Observe()
                .Then(Complete, DisposeToken);
        }
    }
}
