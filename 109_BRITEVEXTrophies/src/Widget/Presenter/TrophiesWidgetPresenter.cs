/*
 * Drives the Trophies widget view. Initialization waits for the tutorial check and stops if the
 * presenter has completed by then. Otherwise it adds a promo child presenter on the widget view,
 * subscribes to clicks and interactor properties, pushes the current values into the view and
 * registers the widget. Each property change updates one part of the view, and bet or minimum-bet
 * changes recompute eligibility. A click opens the main panel as a child and resets the button
 * when the panel closes. Dispose undoes the subscriptions, disposes the interactor and unregisters
 * the widget.
 */
namespace BRITEVEX.Trophies.Widget.Presenter
{
    using System;
    using System.Global;
    using System.Linq;
    using System.Threading.Tasks;
    using Common.Command;
    using Common.Service;
    using MainPanel.Presenter;
    using Promotions.Presenter;
    using Promotions.View;
    using SF.Common;
    using Viper;
    using Widgets.API;
    using Widget.Interactor;
    using View;
    using Model;
    using Common.Model;

    public class TrophiesWidgetPresenter : PresenterBase
    {
        private readonly ITrophiesWidgetView _widgetView;
        private readonly IWidgetRegistrator _widgetRegistrator;
        private readonly ITrophiesWidgetInteractor _widgetInteractor;
        private readonly ITrophiesTutorialService _trophiesTutorialService;
        private readonly ISetupTrophiesDynamicImageCommand _setupTrophiesDynamicImageCommand;
        private readonly ISetupTrophiesDynamicIconCommand _setupTrophiesDynamicIconCommand;
        private readonly ITrophiesAnalytics _analytics;
        private TrophiesWidgetInfoModel _machineInfoModel;


        public TrophiesWidgetPresenter(IWidgetRegistrator widgetRegistrator, ITrophiesWidgetView widgetView, ITrophiesWidgetInteractor widgetInteractor,
            ITrophiesTutorialService trophiesTutorialService, ISetupTrophiesDynamicImageCommand setupTrophiesDynamicImageCommand,
            ISetupTrophiesDynamicIconCommand setupTrophiesDynamicIconCommand, ITrophiesAnalytics analytics)
        {
            _widgetView = widgetView;
            _widgetRegistrator = widgetRegistrator;
            _widgetInteractor = widgetInteractor;
            _trophiesTutorialService = trophiesTutorialService;
            _setupTrophiesDynamicImageCommand = setupTrophiesDynamicImageCommand;
            _setupTrophiesDynamicIconCommand = setupTrophiesDynamicIconCommand;
            _analytics = analytics;
        }

        protected override async Task OnInitialize()
        {
            // The result is not used. The await only delays setup until the tutorial check
            // finishes.
            await _trophiesTutorialService.IsTutorialAvailable();
            // The presenter may complete during the await. Returning here leaves no handler
            // subscribed and no widget registered.
            if (Completed)
            {
                return;
            }

            AddChild<TrophiesPromoPresenter, ITrophiesPromoView>(_widgetView);

            Subscribe();
            // The handlers only react to later changes, so the current values are pushed into the
            // view here.
            SetupView();
            SetupWidget();
        }

        private void Subscribe()
        {
            _widgetView.OnWidgetClicked += OnWidgetClicked;
            _widgetInteractor.MachineStatus.ValueChanged += OnMachineStatusChanged;
            _widgetInteractor.CurrentBet.ValueChanged += CurrentBetChanged;
            _widgetInteractor.MinBetAmount.ValueChanged += MinBetAmountChanged;
            _widgetInteractor.MachineProgress.ValueChanged += ChangeMachineProgress;
            _widgetInteractor.HasTutorial.ValueChanged += ChangeTutorialStatus;
            _widgetInteractor.HasActivePromo.ValueChanged += ChangePurplePromo;
        }

        private void Unsubscribe()
        {
            _widgetView.OnWidgetClicked -= OnWidgetClicked;
            _widgetInteractor.MachineStatus.ValueChanged -= OnMachineStatusChanged;
            _widgetInteractor.CurrentBet.ValueChanged -= CurrentBetChanged;
            _widgetInteractor.MinBetAmount.ValueChanged -= MinBetAmountChanged;
            _widgetInteractor.MachineProgress.ValueChanged -= ChangeMachineProgress;
            _widgetInteractor.HasTutorial.ValueChanged -= ChangeTutorialStatus;
            _widgetInteractor.HasActivePromo.ValueChanged -= ChangePurplePromo;
        }

        private void SetupView()
        {
            _widgetView.SetPurpleState(_widgetInteractor.HasActivePromo.Value);
            _widgetView.SetMachineStatus(_widgetInteractor.MachineStatus.Value);
            ChangeMachineProgress(_widgetInteractor.MachineProgress.Value);
            // On first display, eligibility is set without a notification; later bet changes pass
            // true.
            ChangeEligibility(_widgetInteractor.CurrentBet.Value, _widgetInteractor.MinBetAmount.Value, false);
            // The tutorial flag is applied only once it has a value. Until then the view keeps its
            // own state.
            if (_widgetInteractor.HasTutorial.HasValue)
            {
                ChangeTutorialStatus(_widgetInteractor.HasTutorial.Value);
            }

            _setupTrophiesDynamicIconCommand.Setup(_widgetInteractor.MachineIconModel, _widgetView);
        }

        private void SetupWidget()
        {
            // The model is kept in a field because OnDispose must unregister this same instance.
            _machineInfoModel = new TrophiesWidgetInfoModel();
            _widgetRegistrator.RegisterWidget(_widgetView as TrophiesWidgetView, _machineInfoModel);
        }

        protected override void OnDispose()
        {
            Unsubscribe();

            // The presenter disposes the interactor itself, which removes the interactor's handler
            // on the earned count.
            _widgetInteractor.Dispose();
            _widgetRegistrator.UnregisterWidget(_machineInfoModel);
        }

        private void OnWidgetClicked()
        {
            // Marks the button as toggled while the main panel is open.
            _widgetView.ToggleWidgetButton(true);
            _analytics.SendWidgetClicked();
            // Observe waits for the main panel presenter to finish, and Then runs
            // OnMainPanelClose, tied to DisposeToken.
            AddChild<TrophiesMainPanelPresenter>()
                .Observe()
                .Then(OnMainPanelClose, DisposeToken);
        }

        private void OnMainPanelClose()
        {
            _widgetView.ToggleWidgetButton(false);
        }

        private void ChangePurplePromo(bool isActive)
        {
            // Removes any existing promo child and adds a new one on the same view, so the promo
            // presenter restarts with the new promo state.
            if (HasChild<TrophiesPromoPresenter>())
            {
                var presenterBase = Children.First(c => c is TrophiesPromoPresenter);
                RemoveChild(presenterBase);
            }

            AddChild<TrophiesPromoPresenter, ITrophiesPromoView>(_widgetView);
            _widgetView.SetPurpleState(isActive);
            // Eligibility is rechecked because AllEarned depends on the promo state. For example,
            // with every trophy earned, activating a promo turns eligibility off when the bet is
            // below the minimum.
            ChangeEligibility(_widgetInteractor.CurrentBet.Value, _widgetInteractor.MinBetAmount.Value, false);
        }

        private void OnMachineStatusChanged(TrophiesStatus trophiesStatus)
        {
            _widgetView.UpdateMachineStatus(trophiesStatus);
        }

        private void ChangeMachineProgress(string progress)
        {
            _widgetView.SetMachineProgress(progress);
        }

        private void ChangeTutorialStatus(bool hasTutorial)
        {
            _widgetView.SetTutorialNotification(hasTutorial);
        }

        private void CurrentBetChanged(double currentBet)
        {
            ChangeEligibility(currentBet, _widgetInteractor.MinBetAmount.Value, true);
        }

        private void MinBetAmountChanged(double minBetAmount)
        {
            ChangeEligibility(_widgetInteractor.CurrentBet.Value, minBetAmount, true);
        }

        /// <summary>
        /// Eligible when AllEarned is true or the bet reaches the minimum. For example, a bet of
        /// 1.0 against a minimum of 2.5 is eligible only if AllEarned, and a bet of 2.5 is eligible
        /// either way.
        /// </summary>
        private void ChangeEligibility(double currentBet, double minBetAmount, bool withNotification)
        {
            bool isEligible = _widgetInteractor.AllEarned || currentBet >= minBetAmount;
            _widgetView.SetEligibility(isEligible, withNotification);
        }
    }
}
