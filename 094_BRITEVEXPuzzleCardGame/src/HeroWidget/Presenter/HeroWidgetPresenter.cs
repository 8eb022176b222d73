/*
 * Runs a hero widget's cycle: if the skin's hero feature is enabled, it fetches hero state, then
 * registers a clickable widget when the game is ready, or starts a countdown to the ready time
 * when it is only available. Every timer expiry and every finished play repeats the same
 * reset-then-refresh step. A click launches the game behind an overlay. Any failure hides the
 * overlay, shows an error child presenter and completes this presenter after that child ends.
 */
using System;
using Monosyne;
using SF.Common;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.PuzzleCardGame.HeroWidget.Interactor;
using BRITEVEX.Viper;
using System.Threading.Tasks;
using SF.Common.UI;
using SF.Common.UI.ViewContext;
using BRITEVEX.Viper.Extensions.ErrorHandlingV2.Presenter;
using BRITEVEX.PuzzleCardGame.HeroWidget.View;
using BRITEVEX.PuzzleCardGame.HeroWidget.WidgetSkin.Skin;
using BRITEVEX.Widgets.API;

namespace BRITEVEX.PuzzleCardGame.HeroWidget.Presenter
{
    public class HeroWidgetPresenter : PresenterBase
    {
        private readonly IHeroWidgetInteractor _interactor;
        private readonly IHeroWidgetViewProvider _viewProvider;
        private readonly IViewContext _viewContext;
        private readonly CountDownTimer _timer;
        private readonly IOverlay _overlay;
        private readonly IHeroWidgetSkin _heroWidgetSkin;
        private readonly IHeroWidgetRegistrator _registrator;
        private readonly IWidgetRegistrator _widgetRegistrator;

        private IHeroWidgetView _view;

        public HeroWidgetPresenter(
            IHeroWidgetInteractor interactor,
            IHeroWidgetViewProvider viewProvider,
            IViewContext viewContext,
            CountDownTimer timer,
            IOverlay overlay,
            IHeroWidgetSkin heroWidgetSkin,
            IHeroWidgetRegistrator registrator,
            IWidgetRegistrator widgetRegistrator
        )
        {
            _interactor = interactor;
            _viewProvider = viewProvider;
            _viewContext = viewContext;
            _timer = timer;
            _overlay = overlay;
            _heroWidgetSkin = heroWidgetSkin;
            _registrator = registrator;
            _widgetRegistrator = widgetRegistrator;
        }

        protected override Task OnInitialize()
        {
            // With the feature off nothing is fetched, subscribed or registered, so the presenter
            // stays idle.
            if (!_interactor.IsFeatureEnabled(_heroWidgetSkin.HeroId))
            {
                return Task.CompletedTask;
            }

            UpdateIndicationView();
            Subscribe();

            return Task.CompletedTask;
        }

        protected override void OnDispose()
        {
            Unsubscribe();
        }

        private void OnWidgetClicked()
        {
            // Click handling runs asynchronously; its exceptions reach OnException instead of the
            // view's click event.
            Observable.FromAsync(HandleIndicationClick).Catch(OnException, DisposeToken);
        }

        private void OnTimerExpire()
        {
            UpdateIndicationView();
        }

        private Task<Unit> OnException(Exception e)
        {
            _overlay.HideOverlay();
            
            return AddChild<ErrorPresenter>().Observe().Then(Complete, DisposeToken);
        }

        private void UpdateIndicationView()
        {
            // Drops any previous registration first, so refreshes from the timer or after play do
            // not stack a second widget.
            ResetWidget();

            // State fetch, then view update, in that order; a failure at either step goes to
            // OnException.
            Observable.FromAsync(InitializeState).Then(InitializeView, DisposeToken).Catch(OnException, DisposeToken);
        }

        private async Task<Unit> InitializeState()
        {
            await _interactor.InitializePuzzleGame(_heroWidgetSkin.HeroId, DisposeToken);
            return Unit.Nothing;
        }

        private void InitializeView()
        {
            // Ready registers the widget; available but not yet ready arms the timer for
            // GameReadyTime; otherwise no widget and no timer.
            if (_interactor.IsGameReady)
            {
                RegisterWidget();
            }
            else if (_interactor.IsGameAvailable)
            {
                _timer.ResetAndStart(_interactor.GameReadyTime);
            }
        }

        private async Task<Unit> HandleIndicationClick()
        {
            // Clicks arriving while the game is not ready are ignored.
            if (!_interactor.IsGameReady)
            {
                return Unit.Nothing;
            }
            
            // Stopping the countdown keeps its expiry from refreshing the widget while the game
            // runs.
            _timer.Stop();
            _overlay.ShowOverlay();

            await _interactor.PlayPuzzleGame(_heroWidgetSkin.HeroId, _viewContext, DisposeToken);

            _overlay.HideOverlay();

            // The state is refetched only if the presenter has not completed in the meantime.
            if (!Completed)
            {
                UpdateIndicationView();
            }

            return Unit.Nothing;
        }

        /// <summary>
        /// The click handler is attached before registration; ResetWidget detaches it before
        /// unregistering.
        /// </summary>
        private void RegisterWidget()
        {
            _view = _viewProvider.GetWidgetView(_heroWidgetSkin.HeroId, _heroWidgetSkin.SceneIndex);
            _view.Clicked += OnWidgetClicked;
            
            _registrator.RegisterWidget(_widgetRegistrator, _view, _heroWidgetSkin.WidgetType);
        }

        private void ResetWidget()
        {
            if (_registrator.HasRegisteredWidget)
            {
                _view.Clicked -= OnWidgetClicked;
                _registrator.UnregisterWidget();
                _view = null;
            }
        }

        private void Subscribe()
        {
            _timer.Expire += OnTimerExpire;
        }

        private void Unsubscribe()
        {
            _timer.Expire -= OnTimerExpire;
            // _view is null when no widget is registered or after ResetWidget, hence the check.
            if (_view != null)
            {
                _view.Clicked -= OnWidgetClicked;
            }
        }
    }
}
