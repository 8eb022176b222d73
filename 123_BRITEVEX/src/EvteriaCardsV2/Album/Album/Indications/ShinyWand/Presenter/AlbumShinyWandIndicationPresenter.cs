/*
 * Shows a shiny wand indication in an indications container with a count, a dim state and a
 * cooldown timer. On initialize, the presenter ends at once when the feature is off or the gallery
 * is the archive. Otherwise it adds the hidden view, starts the interactor and builds the state in
 * `InitializeState`. That method runs again on every user state update and replaces the
 * `TimerPresenter` child each time. A click opens the wand when it can be applied and shows a
 * timed tooltip otherwise. A touch-up or a 2500 ms delay hides the tooltip. `OnDispose` undoes the
 * subscriptions, the tooltip state and the container item.
 */
namespace BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Presenter
{
    #region Using Directives

    using System;
    using System.Linq;
    using System.Threading;
    using System.Threading.Tasks;
    using Autofac;
    using SF.Common;
    using SF.Common.Time;
    using SF.Common.UI;
    using SF.Common.Utils;
    using BRITEVEX.SlotoCardsV2.Album.Album.Indications.Common.View;
    using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Common;
    using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Interactor;
    using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.Model;
    using BRITEVEX.SlotoCardsV2.Album.Album.Indications.ShinyWand.View;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Interactor;
    using BRITEVEX.SlotoCardsV2.Album.AlbumSet.Presenter;
    using BRITEVEX.SlotoCardsV2.Album.Card.Timer.Presenter;
    using BRITEVEX.SlotoCardsV2.Album.Card.Timer.View;
    using BRITEVEX.SlotoCardsV2.Album.Common.Model;
    using BRITEVEX.SlotoCardsV2.Album.Root.Interactor;
    using BRITEVEX.Viper;
    using BRITEVEX.Viper.Extensions;

    using Monosyne;
    using Monosyne.Events;
    using Monosyne.Input;

    #endregion


    internal class AlbumShinyWandIndicationPresenter : PresenterBase
    {
        private const int DurationShowToolTipMs = 2500;
        private readonly IAlbumShinyWandIndicationInteractor _interactor;
        private readonly IAlbumShinyWandIndicationView _view;
        private readonly IGalleryEventAggregator _eventAggregator;
        private IIndicationItem _indicationItem;
        private readonly IIndicationsContainer _viewContainer;
        private readonly IViewContext _viewContext;
        private readonly ICurrentSetProvider _currentSetProvider;
        private readonly ISetsPaginator _setsPaginator;
        private readonly AlbumShinyWandIndicationLocation _currentLocation;
        private readonly GesturesTranslator _touchTranslator;
        private readonly IDelayWrapper _delayWrapper;
        /// <summary>
        /// `HideTooltip` cancels this source, which also cancels the linked source guarding a
        /// pending timed hide.
        /// </summary>
        private readonly RepeatableCancellationTokenSource _showTollTipCts = new RepeatableCancellationTokenSource();
        private CancellationTokenSource _tooltipCancellationSource;


        public AlbumShinyWandIndicationPresenter(
            IAlbumShinyWandIndicationInteractor interactor,
            IAlbumShinyWandIndicationView view,
            IViewContext viewContext,
            IGalleryEventAggregator eventAggregator,
            GesturesTranslator touchTranslator,
            IDelayWrapper delayWrapper,
            Parameters parameters
            )
        {
            this._interactor = interactor;
            this._view = view;
            // A child of the given context, owned here and disposed in `OnDispose`. Locking it in
            // `OpenShinyWand` therefore goes through this presenter's own context.
            this._viewContext = viewContext.CreateChild(default);
            this._eventAggregator = eventAggregator;
            this._touchTranslator = touchTranslator;
            this._delayWrapper = delayWrapper;
            this._viewContainer = parameters.IndicationsContainer;
            this._currentSetProvider = parameters.CurrentSetProvider;
            this._currentLocation = parameters.Location;
        }


        /// <summary>
        /// With the feature disabled or an archive gallery, nothing is added or subscribed, so
        /// `OnDispose` only finds a null item to skip.
        /// </summary>
        protected override Task OnInitialize()
        {
            if (!this._interactor.IsShinyWandEnabled() || this._interactor.IsArchive)
            {
                this.Complete();
                return Task.CompletedTask;
            }

            this.InitializeView();
            this.Subscribe();
            return Task.CompletedTask;
        }


        /// <summary>
        /// Disposal unsubscribes events, releases the tooltip source and removes the container
        /// item. The item is removed only when `InitializeView` added one.
        /// </summary>
        protected override void OnDispose()
        {
            var onDisposeAction = new Action(() =>
            {
                this._viewContext.Dispose();
                Unsubscribe();
                UnsubscribeFromTouchEvent();
                this._tooltipCancellationSource?.Dispose();
                this._tooltipCancellationSource = null;

                if (this._indicationItem != null)
                {
                    this._viewContainer.RemoveItem(this._indicationItem);
                }
            });
            onDisposeAction();
        }


        /// <summary>
        /// The view starts hidden so nothing shows before the first state arrives. Any exception
        /// from `Init` or `InitializeState` hides it through `OnException`. Priority 2 is the slot
        /// passed to the container for ordering.
        /// </summary>
        private void InitializeView()
        {
            _view.SetActive(false);
            var priorityIndications = 2;
            this._indicationItem = this._viewContainer.AddItem(this._view.Node, priorityIndications);
            var task = Observable.FromAsync(async () => await this._interactor.Init(DisposeToken))
                .Then(InitializeState, DisposeToken)
                .Catch(OnException, Monosyne.Unit.Nothing, DisposeToken);
        }


        private void Subscribe()
        {
            this._interactor.UserStateUpdated += this.OnUserStateUpdated;
            this._view.IndicationClicked += this.OnIndicationClicked;

            // Switch-set events are subscribed only for the set location.
            var currentLocation = this._currentLocation;
            if (currentLocation == AlbumShinyWandIndicationLocation.Set)
            {
                this._eventAggregator.SwitchSet.Subscribe(this.OnSwitchSetEvent);
            }
        }
        private void Unsubscribe()
        {
            this._interactor.UserStateUpdated -= this.OnUserStateUpdated;
            this._view.IndicationClicked -= this.OnIndicationClicked;
            this._eventAggregator.SwitchSet.Unsubscribe(this.OnSwitchSetEvent);
        }

        private void OnSwitchSetEvent(SetState setState)
        {
        }


        private void OnUserStateUpdated()
        {
            this.InitializeState();
        }


        /// <summary>
        /// An earlier `TimerPresenter` child is removed first, so repeated calls from state updates
        /// keep at most one timer. With no wand the view is hidden and no timer is created.
        /// Otherwise the new timer's completion hides the view through `OnCooldownExpired`.
        /// </summary>
        private void InitializeState()
        {
            var child = this.Children.FirstOrDefault(c => c is TimerPresenter);
            if (child != null)
            {
                this.TryRemoveChild(child);
            }

            if (!this._interactor.HasShinyWand())
            {
                this._view.SetActive(false);
                return;
            }

            this._view.SetActive(true);

            this._view.SetDim(!this._interactor.IsAvailableForApply());
            this._view.SetCountText(this._interactor.GetActivationsCount().ToString());

            this.AddChild<TimerPresenter>(b =>
            {
                TimerConfiguration(b, this._interactor.GetTimeLeft());
            })
            .Observe()
            .Then(this.OnCooldownExpired, this.DisposeToken);
        }


        /// <summary>
        /// The view is registered as externally owned. The timer's container therefore does not
        /// dispose the view, which this presenter keeps using.
        /// </summary>
        private void TimerConfiguration(ContainerBuilder b, float timeToCraft)
        {
            var timerPresenterData = new TimerData(timeToCraft);
            var shinyWandTimeFormatter = new ShinyWandTimeFormatter();
            b.RegisterInstance(timerPresenterData);
            b.RegisterInstance(shinyWandTimeFormatter).As<ITimeFormatter>();
            b.RegisterInstance(this._view).As<ITimerView>().ExternallyOwned();
        }

        /// <summary>
        /// The value is a tick count. For example, 3 h 5 min formats as "03:05" in hours:minutes,
        /// 26 h as "26:00", and 125 s as "02:05" in minutes:seconds.
        /// </summary>
        private sealed class ShinyWandTimeFormatter : ITimeFormatter
        {
            public string FormatTime(long timeValue)
            {
                var timeSpan = TimeSpan.FromTicks(timeValue);

                // From exactly one hour on, hours:minutes is used so the hour is never dropped.
                if (timeSpan.TotalHours >= 1)
                {
                    return string.Format("{0:d2}:{1:d2}", (int)timeSpan.TotalHours, timeSpan.Minutes);
                }

                return timeSpan.ToString(@"mm\:ss");
            }
        }


        /// <summary>
        /// Availability is checked when the click happens: an applicable wand opens, and anything
        /// else only shows the tooltip.
        /// </summary>
        private void OnIndicationClicked()
        {
            var isAvailable = this._interactor.IsAvailableForApply();
            if (isAvailable)
            {
                Observable.FromAsync(this.OpenShinyWand)
                    .Then(this.OnShinyWandClosed, this.DisposeToken)
                    .Catch(this.OnException, Monosyne.Unit.Nothing, DisposeToken);
            }
            else
            {
                ShowTooltip();
            }

        }


        /// <summary>
        /// The child context stays locked while the open request runs. A missing set provider sends
        /// set id 0.
        /// </summary>
        private async Task<bool> OpenShinyWand()
        {
            using (var viewContext = await this._viewContext.Lock())
            {
                var setId = this._currentSetProvider?.CurrentSet.Id ?? 0;
                var wandPlayed = await this._interactor.OpenShinyWand(viewContext.Id, setId, this.DisposeToken);
                return wandPlayed;
            }
        }

        /// <summary>
        /// Nothing happens while the tooltip is already visible, so repeated taps do not restart
        /// the 2500 ms hide. The new linked source is cancelled by presenter disposal or by
        /// `HideTooltip`. It replaces any earlier source, which is disposed.
        /// </summary>
        private void ShowTooltip()
        {

            var cancellationToken = this._showTollTipCts.Token;

            if (_view.IsTooltipHidden())
            {
                var localCancellationSource = CancellationTokenSource.CreateLinkedTokenSource(this.DisposeToken, cancellationToken);
                this._tooltipCancellationSource?.Dispose();
                this._tooltipCancellationSource = localCancellationSource;

                var localCancellationToken = localCancellationSource.Token;
                _view.ShowTooltip();
                SubscribeOnTouchEvent();
                this.DelayHideTooltip(localCancellationToken)
                    .Then(this.HideTooltip, localCancellationToken);
            }

        }
        /// <summary>
        /// Cancelling `_showTollTipCts` first stops a pending timed hide, so a touch-up hide is not
        /// followed by a second hide later.
        /// </summary>
        private void HideTooltip()
        {
            this._showTollTipCts.Cancel();
            this._tooltipCancellationSource?.Dispose();
            this._tooltipCancellationSource = null;

            this._view.HideTooltip();
            this.UnsubscribeFromTouchEvent();
        }
        /// <summary>
        /// Removing the handler first keeps it attached at most once.
        /// </summary>
        private void SubscribeOnTouchEvent()
        {
            UnsubscribeFromTouchEvent();
            this._touchTranslator.Translated += this.OnTranslated;
        }
        private void UnsubscribeFromTouchEvent()
        {
            this._touchTranslator.Translated -= this.OnTranslated;
        }
        /// <summary>
        /// Every translated event is accepted while the tooltip listens, but only an up event hides
        /// it.
        /// </summary>
        private void OnTranslated(Event e)
        {
            if (e is UpEvent)
            {
                HideTooltip();
            }
            e.Accept();
        }


        /// <summary>
        /// A played wand closes the gallery. Otherwise the state is fetched again and the view
        /// rebuilt, and any failure hides the view.
        /// </summary>
        private Task<Monosyne.Unit> OnShinyWandClosed(bool wandPlayed)
        {
            if (wandPlayed)
            {
                this._interactor.CloseGallery();
                return Task.FromResult(Monosyne.Unit.Nothing);
            }
            else
            {
                return this._interactor.UpdateState(this.DisposeToken)
                 .Then(this.InitializeState, this.DisposeToken)
                 .Catch(this.OnException, Monosyne.Unit.Nothing, this.DisposeToken);
            }


        }


        private void OnCooldownExpired()
        {
            this._view.SetActive(false);
        }


        private void OnException(Exception e)
        {
            this._view.SetActive(false);
        }



        private Task DelayHideTooltip(CancellationToken token)
        {
            return _delayWrapper.Delay(DurationShowToolTipMs, token);
        }

        /// <summary>
        /// `CurrentSetProvider` may be null; `OpenShinyWand` then sends set id 0.
        /// </summary>
        public class Parameters
        {
            public IIndicationsContainer IndicationsContainer { get; set; }
            public ICurrentSetProvider CurrentSetProvider { get; set; }

            public AlbumShinyWandIndicationLocation Location { get; set; }
        }
    }
}
