/*
 * Runs the recompletion intro popup as a presenter that completes with a bool. On initialize it
 * wires the view's three button events, fetches both image URLs through the interactor, and then
 * shows the view as a modal in its own child view context. Choosing "tell me more" completes true.
 * Choosing "later", the modal's task finishing, or an error completes false. Disposal unhooks the
 * events and disposes the child context.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common;
using SF.Common.UI;
using BRITEVEX.AlbumRecompletion.Recompletion.Analytics;
using BRITEVEX.AlbumRecompletion.Recompletion.ErrorHandling;
using BRITEVEX.AlbumRecompletion.Recompletion.Info.Presenter;
using BRITEVEX.AlbumRecompletion.Recompletion.Intro.Interactor;
using BRITEVEX.AlbumRecompletion.Recompletion.Intro.View;
using BRITEVEX.Viper;

namespace BRITEVEX.AlbumRecompletion.Recompletion.Intro.Presenter
{
    /// <summary>
    /// The recompletion intro: "tell me more" goes on to the offer (true), "later" or closing ends the flow (false),
    /// the info button shows how recompletion works on top.
    /// </summary>
    internal class AlbumRecompletionIntroPresenter : PresenterBase<bool>
    {
        private readonly IAlbumRecompletionIntroInteractor _interactor;
        private readonly IAlbumRecompletionIntroView _view;
        private readonly IAlbumRecompletionAnalytics _analytics;
        private readonly IViewContext _viewContext;

        public AlbumRecompletionIntroPresenter(IAlbumRecompletionIntroInteractor interactor,
            IAlbumRecompletionIntroView view,
            IAlbumRecompletionAnalytics analytics,
            IViewContext viewContext)
        {
            _interactor = interactor;
            _view = view;
            _analytics = analytics;
            // A child context keeps the popup scoped to this presenter; OnDispose disposes it.
            _viewContext = viewContext.CreateChild();
        }

        protected override Task OnInitialize()
        {
            // Handlers are attached before the URLs load and the modal opens, so they are already
            // in place when the first click comes.
            Subscribe();

            // The URLs are applied first and the modal is shown after them. When the modal's task
            // finishes, the flow completes false. An exception anywhere along the chain goes to
            // OnException.
            return Observable.FromAsync(ApplyUrls)
                .Then(() => _viewContext.ShowModal(_view, DisposeToken))
                .Then(() => Complete(false), DisposeToken)
                .Catch(OnException, DisposeToken);
        }

        protected override void OnDispose()
        {
            Unsubscribe();
            _viewContext.Dispose();
        }

        private async Task<Unit> ApplyUrls()
        {
            // The two URLs are awaited one after the other, content first. If the content request
            // fails, the title is never set and the chain goes to OnException.
            _view.SetContentUrl(await _interactor.GetIntroContentUrl());
            _view.SetTitleUrl(await _interactor.GetIntroTitleUrl());
            return Unit.Nothing;
        }

        private void Subscribe()
        {
            _view.MoreClicked += OnMoreClicked;
            _view.LaterClicked += OnLaterClicked;
            _view.InfoClicked += OnInfoClicked;
        }

        private void Unsubscribe()
        {
            _view.MoreClicked -= OnMoreClicked;
            _view.LaterClicked -= OnLaterClicked;
            _view.InfoClicked -= OnInfoClicked;
        }

        private void OnMoreClicked()
        {
            _analytics.LogEvent(RecompletionEventType.TellMeMore);
            Complete(true);
        }

        private void OnLaterClicked()
        {
            _analytics.LogEvent(RecompletionEventType.LaterOnIntro);
            Complete(false);
        }

        private void OnInfoClicked()
        {
            _analytics.LogEvent(RecompletionEventType.HowItWorksOnIntro);
            // The info presenter is added as a child without waiting on its result, and the intro
            // does not complete here.
            AddChild<AlbumRecompletionInfoPresenter>();
        }

        private Task<Unit> OnException(Exception e)
        {
            // The error popup is shown first, and the intro completes false only once that popup
            // has finished.
            return AddChild<AlbumRecompletionErrorPresenter>()
                .Observe()
                .Then(() => Complete(false), DisposeToken);
        }
    }
}
