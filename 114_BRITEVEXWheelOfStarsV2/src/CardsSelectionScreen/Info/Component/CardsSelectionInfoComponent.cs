/*
 * Shows or hides the info button on the card selection screen and, when it is clicked, plays the
 * feature info video. Initialize reads the video URL from the interactor and hides the button when
 * there is none. Each click is logged to analytics and then runs the "ShowFeatureInfoVideo"
 * command through the generic command proxy. OnVideoShouldBeShown fires before the command and
 * OnVideoWasShown after it, so listeners can react around playback. Initialize must run before any
 * click, because it stores the cancellation token that the video command receives.
 */
using System;
using System.Threading.Tasks;
using Monosyne;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.EventBusExtensions.Events.FeatureInfo;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Info.Analytics;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Info.Interactor;
using BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.View;
using System.Threading;

namespace BRITEVEX.WheelOfStarsV2.CardsSelectionScreen.Info.Component
{
    class CardsSelectionInfoComponent: ICardsSelectionInfoComponent
    {
        public event Action OnVideoShouldBeShown = delegate { };
        public event Action OnVideoWasShown = delegate { };

        private readonly ICardsSelectionInfoButtonView _view;
        private readonly ICardsSelectionInfoInteractor _interactor;
        private readonly IViewContext _viewContext;
        private readonly GenericCommandProxy _commandProxy;
        private readonly ICardsSelectionInfoAnalytics _analytics;
        /// <summary>
        /// Set in Initialize and passed into every video request, so cancelling it stops a video
        /// that is still playing.
        /// </summary>
        private CancellationToken _disposeToken;

        public CardsSelectionInfoComponent(
            IViewContext viewContext, 
            ICardsSelectionInfoButtonView infoButtonView,
            ICardsSelectionInfoInteractor interactor,
            GenericCommandProxy genericCommandProxy,
            ICardsSelectionInfoAnalytics analytics
            )
        {
            _viewContext = viewContext;
            _view = infoButtonView;
            _commandProxy = genericCommandProxy;
            _interactor = interactor;
            _analytics = analytics;
        }
        
        public void Initialize(CancellationToken disposeToken)
        {
            _disposeToken = disposeToken;
            var videoUrl = _interactor.GetInfoVideoUrl();
            // A null or empty URL counts as "no video", and the button is hidden in both cases.
            var shouldShowInfoButton = !string.IsNullOrEmpty(videoUrl);
            _view.SetInfoButtonHidden(!shouldShowInfoButton);
            Subscribe();
        }
        
        private void Subscribe()
        {
            _view.OnInfoButtonClick += OnInfoButtonClickHandler;
        }

        private void UnSubscribe()
        {
            // Dispose clears the view's click handler and both outgoing events, so no listener
            // stays attached after the screen is torn down.
            _view.OnInfoButtonClick = null;

            OnVideoShouldBeShown = null;
            OnVideoWasShown = null;
        }

        /// <summary>
        /// The handler is async void because it serves a view event. Cancellation from the dispose
        /// token is caught, so closing the screen while the video plays ends the click quietly.
        /// </summary>
        private async void OnInfoButtonClickHandler()
        {
            _analytics.LogInfoButtonClicked();
            try
            {
                await ShowVideo();
            }
            catch (OperationCanceledException)
            {
            }
        }

        private async Task<Unit> ShowVideo()
        {
            // The URL is read again on each click instead of reusing the value checked in
            // Initialize, so the video always matches the current manifest.
            var showFeatureInfoParams = new ShowFeatureInfoParams(_interactor.GetInfoVideoUrl(), 
                true, true, _disposeToken, _viewContext);
            OnVideoShouldBeShown();
            try
            {
                await _commandProxy.Execute("FeatureInfo", "ShowFeatureInfoVideo", showFeatureInfoParams);
            }
            finally
            {
                // The finally block raises OnVideoWasShown even when the command throws or is
                // cancelled, so each OnVideoShouldBeShown is followed by OnVideoWasShown.
                OnVideoWasShown?.Invoke();
            }
            {
                return Unit.Nothing;
            }
        }

        public void Dispose()
        {
            UnSubscribe();
        }
    }
}
