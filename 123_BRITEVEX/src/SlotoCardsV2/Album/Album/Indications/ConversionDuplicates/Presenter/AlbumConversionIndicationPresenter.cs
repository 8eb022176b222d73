/*
 * Drives the duplicates-conversion indication for an album. On start it fetches availability, then
 * shows the button and a countdown when conversion is open. A click runs the conversion command.
 * Availability reaches the view through the interactor's cached info; a failed conversion
 * refetches it, and a successful one closes the gallery. The click path and the countdown expiry
 * share a single-slot semaphore, and either expiry or any failure completes the presenter. Dispose
 * unsubscribes the click and takes the indication back out of its container.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using EventBus.Extensions.RemoteApi;
using Monosyne;
using Nito.AsyncEx;
using SF.Common;
using SF.Common.Semaphore;
using SF.Common.UI;
using SF.Common.Utils;
using BRITEVEX.AlbumRecompletion.API.ConversionDuplicates;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.Interactor;
using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.View;
using BRITEVEX.SlotoCardsV2.Album.Analytics;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presenter;
using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
using BRITEVEX.SlotoCardsV2.Album.Common.View.AlbumSkin.Skins;
using BRITEVEX.SlotoCardsV2.Album.Root.Interactor;
using BRITEVEX.Viper;
using XLog;

namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ConversionDuplicates.Presenter
{
    internal class AlbumConversionIndicationPresenter : PresenterBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("AlbumConversionIndicationPresenter");

        private readonly IAlbumConversionIndicationInteractor _interactor;
        private readonly IAlbumConversionDuplicatesIndicationView _view;
        private readonly IIndicationsContainer _viewContainer;
        private readonly IViewContext _viewContext;
        private readonly IGalleryEventAggregator _galleryEventAggregator;
        private readonly GenericCommandProxy _commandProxy;
        private readonly IAlbumAnalytics _analytics;
        private readonly IAlbumSkin _albumSkin;
        
        private TimerPresenter _timerPresenter;
        private IIndicationItem _indication;
        /// <summary>
        /// Created with count 1, so one holder at a time; OnCooldownExpired waits on it and the
        /// click path hands ConversionFlow to it.
        /// </summary>
        private readonly AsyncSemaphore _conversionSemaphore;

        public AlbumConversionIndicationPresenter(
            IAlbumConversionIndicationInteractor interactor,
            IAlbumConversionDuplicatesIndicationView view,
            IIndicationsContainer indicationContainer,
            IViewContext viewContext,
            IGalleryEventAggregator galleryEventAggregator,
            GenericCommandProxy commandProxy,
            IAlbumAnalytics analytics,
            IAlbumSkin albumSkin)
        {
            _interactor = interactor;
            _view = view;
            _viewContainer = indicationContainer;
            _viewContext = viewContext;
            _galleryEventAggregator = galleryEventAggregator;
            _commandProxy = commandProxy;
            _analytics = analytics;
            _albumSkin = albumSkin;

            _conversionSemaphore = new AsyncSemaphore(1);
        }

        protected override Task OnInitialize()
        {
            // When the skin disables the indication or the album is not at its newest reached
            // iteration, nothing is subscribed or shown, and disposal has nothing to undo.
            if (!_albumSkin.IsPossibleShinyCardIndicationEnabled || !_interactor.IsValidIteration)
            {
                return Task.CompletedTask;
            }

            Subscribe();
            // The button starts inactive and hidden, so it cannot be used while the fetch is
            // pending.
            _view.SetConversionButtonActive(false);
            // The fetch is started but not awaited, so initialization completes before the info
            // arrives; a failure goes to OnException.
            Observable
                .FromAsync(_interactor.UpdateConversionInfo)
                .Then(InitializeIndicationView, DisposeToken)
                .Catch(OnException, Unit.Nothing, DisposeToken);
            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
            RemoveIndication();
        }

        private void RemoveIndication()
        {
            if (_indication == null)
            {
                return;
            }
            _viewContainer.RemoveItem(_indication);
            _indication = null;
        }

        private void InitializeIndicationView(ConversionAvailabilityInfo info)
        {
            // Drops a timer presenter left from an earlier call before deciding on a new one.
            if (_timerPresenter != null)
            {
                TryRemoveChild(_timerPresenter);
            }

            if (info == null)
            {
                Log.Warn("Attempt initialize conversion indication with NULL data");
                _view.SetConversionButtonActive(false);
                return;
            }

            _view.SetConversionButtonActive(info.ConversionAvailable);
            if (info.ConversionAvailable)
            {
                // Priority 2 places it after indications with a lower priority and before those
                // with 2 or more in an ordering container.
                _indication = _viewContainer.AddItem(_view.Node, 2);
                _indication.Appear();
                // The timer presenter is a child configured with the remaining conversion time;
                // when its observation completes, the cooldown has expired.
                _timerPresenter = AddChild<TimerPresenter>((b) =>
                {
                    TimerConfiguration(b, info.ConversionTime);
                });

                _timerPresenter.Observe()
                    .Then(OnCooldownExpired, DisposeToken)
                    .Catch(OnException, Unit.Nothing, DisposeToken);
            }
        }

        private async Task<Unit> OnCooldownExpired()
        {
            Log.Info("Conversion timer expired");
            _view.SetConversionButtonActive(false);

            try
            {
                await _conversionSemaphore.WaitAsync();
                // Skips completion when the presenter is already completed, for instance by
                // OnException.
                if (Completed)
                {
                    return Unit.Nothing;
                }

                Complete();
            }
            finally
            {
                _conversionSemaphore.Release();
            }

            return Unit.Nothing;
        }

        private void OnIndicationClicked()
        {
            _analytics.LogOnConversationIndicationClick();
            _conversionSemaphore.ExecuteConcurrently(ConversionFlow, DisposeToken);
        }

        private async Task<Unit> ConversionFlow()
        {
            // Uses the cached info and the iteration check; with no cached info the click does
            // nothing.
            if (!_interactor.ConversionAvailable)
            {
                return Unit.Nothing;
            }

            _analytics.ConvertDuplicatesClicked();

            // The child view context is disposed when the flow ends, whichever branch runs.
            using (var childViewContext = _viewContext.CreateChild(DisposeToken))
            {
                Log.Info("Start conversion duplicates");
                
                _view.SetConversionButtonActive(false);
                var ctx = new ConversionDuplicatesContext(childViewContext, _interactor.CurrentAlbumId);
                // The command result must be a boolean: true closes the gallery, and false keeps
                // it open and refreshes the button.
                var result = (bool)await _commandProxy
                    .Execute("BRITEVEX.AlbumRecompletion", "StartConversionDuplicates", ctx);

                // Cleared after every attempt, so the availability cached before a conversion is
                // never reused after it.
                _interactor.ResetInfo();
                if (result)
                {
                    _galleryEventAggregator.CloseGallery.Raise();
                }
                else
                {
                    // Awaited so the refreshed button state is applied before the end of the flow
                    // is logged.
                    await Observable
                        .FromAsync(_interactor.UpdateConversionInfo)
                        .Then(UpdateIndicationView, DisposeToken)
                        .Catch(OnException, Unit.Nothing, DisposeToken);
                }

                Log.Info($"End conversion duplicates with result: {result}");
            }

            return Unit.Nothing;

        }

        /// <summary>
        /// Only toggles the button; unlike InitializeIndicationView, it does not add the indication
        /// or restart the timer.
        /// </summary>
        private void UpdateIndicationView(ConversionAvailabilityInfo info)
        {
            if (info == null)
            {
                Log.Warn("Attempt update conversion indication with NULL data");
            }

            var conversionAvailable = info != null && info.ConversionAvailable;
            _view.SetConversionButtonActive(conversionAvailable);
        }

        private void TimerConfiguration(ContainerBuilder b, double conversionExpiration)
        {
            var data = new TimerData((float)conversionExpiration);
            var timeFormatter = new ConversionTimeFormatter();
            b.RegisterInstance(data);
            b.RegisterInstance(timeFormatter).As<ITimeFormatter>();
            // ExternallyOwned keeps the timer's child scope from disposing the view, which this
            // presenter still uses.
            b.RegisterInstance(_view).As<ITimerView>().ExternallyOwned();
        }

        private void Subscribe()
        {
            _view.IndicationClicked += OnIndicationClicked;
        }
        
        private void Unsubscribe()
        {
            _view.IndicationClicked -= OnIndicationClicked;
        }

        /// <summary>
        /// Any failure leaves the button inactive and ends the presenter.
        /// </summary>
        private void OnException(Exception e)
        {
            _view.SetConversionButtonActive(false);
            Complete();
        }

        /// <summary>
        /// Formats countdown values with a custom TimeSpan pattern whose colons are escaped, as
        /// .NET requires for literal characters.
        /// </summary>
        private class ConversionTimeFormatter : ITimeFormatter
        {
            public string FormatTime(long timeValue)
            {
                return TimeFormatter.FormatTimeToEndFullHours(timeValue, @"hh\:mm\:ss");
            }
        }
    }
}
