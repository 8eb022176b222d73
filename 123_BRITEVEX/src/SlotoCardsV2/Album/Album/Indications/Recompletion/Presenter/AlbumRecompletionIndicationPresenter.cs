/*
 * Drives the album's re-completion indication: on initialization it checks the interactor's flags,
 * places the view in the indications container, fills in the completion count and wires the view's
 * click event. A click opens the album re-completion flow through the command proxy with a child
 * view context. Once that command's task finishes, the click handler raises the gallery close
 * event. Subscription happens in OnInitialize and is undone in OnDispose, so the click handler is
 * attached only between those two calls.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.Recompletion.Presenter
{
    using System.Threading.Tasks;
    using Analytics;
    using AlbumRecompletion.API;
    using EventBus.Extensions.RemoteApi;
    using EventBusExtensions.Commands;
    using HeroGameCore.Api.Model;
    using Interactor;
    using Messaging;
    using Monosyne;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Root.Interactor;
    using Viper;
    using View;
    using SF.Common.UI;
    using Common.View;

    internal class AlbumRecompletionIndicationPresenter : PresenterBase
    {
        private readonly IAlbumRecompletionIndicationInteractor _interactor;
        private readonly IAlbumRecompletionIndicationView _view;
        private readonly IGalleryEventAggregator _galleryEventAggregator;
        private readonly IIndicationsContainer _viewContainer;
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IAlbumAnalytics _analytics;

        public AlbumRecompletionIndicationPresenter(
            IAlbumRecompletionIndicationInteractor interactor, 
            IAlbumRecompletionIndicationView view, 
            IViewContext viewContext, 
            IGalleryEventAggregator galleryEventAggregator,
            GenericCommandProxy commandProxy,
            IAlbumAnalytics analytics,
            IIndicationsContainer viewContainer)
        {
            _interactor = interactor;
            _view = view;
            _viewContext = viewContext;
            _galleryEventAggregator = galleryEventAggregator;
            _commandProxy = commandProxy;
            _analytics = analytics;
            _viewContainer = viewContainer;
        }

        protected override Task OnInitialize() 
        {
            // With the feature off the presenter completes at once; no view is added and no click
            // handler is attached.
            if (!_interactor.IsFeatureEnabled)
            {
                Complete();
                return Task.CompletedTask;
            }

            // The node is added only when there is something to show, either the button or a
            // count, but the view is still updated and subscribed either way.
            if (_interactor.IsRecompletionEnabled || _interactor.HasCompletions)
            {
                _viewContainer.AddItem(_view.Node, 1);
            }
            
            UpdateIndicationView();
            
            Subscribe();

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        private async void OnIndicationClicked()
        {
            // Clicks are ignored while re-completion is disabled, which matches the hidden button
            // state set in UpdateIndicationView.
            if (!_interactor.IsRecompletionEnabled)
            {
                return;
            }
            _analytics.RecompleteClicked();
            // The child context is tied to DisposeToken and is disposed when the using block ends,
            // after the command has finished and the gallery close event has been raised.
            using (var childViewContext = _viewContext.CreateChild(DisposeToken))
            {
                var request = new AlbumRecompletionContext(childViewContext);
                await _commandProxy.Execute("BRITEVEX.AlbumRecompletion",
                    "OpenAlbumRecompletion",
                    request);
                _galleryEventAggregator.CloseGallery.Raise();
            }
        }
        
        private void UpdateIndicationView()
        {
            // Completion text is hidden first and shown again only when there are completions, so
            // a repeated update leaves no stale count on screen.
            _view.SetCompletionActive(false);
            // The re-completion button is shown only when re-completion is enabled.
            _view.SetRecompletionButtonActive(_interactor.IsRecompletionEnabled);

            if (_interactor.HasCompletions)
            {
                _view.SetCompletionActive(true);

                var count = _interactor.CompletionCount;

                var countStr = count.ToString();
                _view.SetCompletionCount(countStr);

                // A count of 1 picks Single and any count above 1 picks Plural; for example a
                // count of 3 sets the text "3" with the Plural state.
                var state = count > 1 ? RecompletionCountState.Plural : RecompletionCountState.Single;
                _view.SetCompletionState(state);
            }
        }

        private void Subscribe()
        {
            _view.IndicationClicked += OnIndicationClicked;
        }

        private void Unsubscribe()
        {
            _view.IndicationClicked -= OnIndicationClicked;
        }
    }
}
