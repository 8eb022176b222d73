/*
 * Shows a cashback panel over a slot game and keeps it in step with cashback data and slot events.
 * OnStart loads the "cashback" assets and builds the panel while it fetches the status for GameId.
 * It then hands the panel to the in-slot canvas presenter through a show-view token and attaches
 * handlers. Later session, status-service, panel and slot events reload the status into the panel,
 * refresh balances with animation, start panel animations, or run payment and in-app message
 * commands. OnStop detaches the handlers and tears down the token and panel, and OnDispose
 * disposes the slot communication.
 */
using System;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.View.CanvasPresenter;
using SF.Common.View.CanvasPresenter.Token;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Cashback.API.Model;
using BRITEVEX.Cashback.CashbackInSlot.View;
using BRITEVEX.Cashback.Communication;
using BRITEVEX.Cashback.Service;
using BRITEVEX.InApp.API.Interfaces;
using BRITEVEX.InApp.API.Model;
using BRITEVEX.Payments.API.Contracts.Command;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Shared.SlotoClub;
using BRITEVEX.Shared.SlotoClub.Model.Dto;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using XLog;

namespace BRITEVEX.Cashback.CashbackInSlot.Controller
{
    public class CashbackInSlotController : UIControllerWithResultBase
    {
        private static readonly XLog.Logger Log = LogManager.Default.GetLogger(nameof(CashbackInSlotController));
        private readonly ICashbackDataService _cashbackDataService;
        private readonly ICashbackStatusService _cashbackStatusService;
        private readonly CommandFactory _commandFactory;
        private readonly GameSession _gameSession;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly CashbackSlotCommunication _slotCommunication;
        private readonly ICanvasInSlotPresenter _canvasInSlotPresenter;
        private CashbackInSlotPanel _cashbackPanel;
        /// <summary>
        /// Set while a balance request is in flight, so RefreshBalance drops overlapping calls from
        /// icon clicks and bonus events; it is cleared on both the early-return path and the update
        /// path.
        /// </summary>
        private bool _isDataUpdating;
        /// <summary>
        /// Token from the canvas presenter that holds the panel on screen; it stays null until
        /// OnStart passes both failure checks, and RemoveCashbackPanel disposes it first.
        /// </summary>
        private IRequestToShowViewToken _showViewToken;

        public override bool HasFastInitialization => true;

        /// <summary>
        /// Game whose cashback status is fetched; OnStart and every RefreshModel read it, so it
        /// must be set before the controller starts.
        /// </summary>
        public int GameId { get; set; }

        public CashbackInSlotController(SF.Common.View.UIFactory uiFactory, SF.Common.View.IOverlayFactory overlayFactory,
            ICashbackDataService cashbackDataService, ICashbackStatusService cashbackStatusService,
            CommandFactory commandFactory, GameSession gameSession, IRemoteAssetsHandler assetsHandler,
            CashbackSlotCommunication slotCommunication, ICanvasInSlotPresenter canvasInSlotPresenter)
            : base(uiFactory, overlayFactory)
        {
            _cashbackDataService = cashbackDataService;
            _cashbackStatusService = cashbackStatusService;
            _commandFactory = commandFactory;
            _gameSession = gameSession;
            _assetsHandler = assetsHandler;
            _slotCommunication = slotCommunication;
            _canvasInSlotPresenter = canvasInSlotPresenter;
        }

        protected override void OnInitialize()
        {
        }
        
        /// <summary>
        /// Because this is async void, nothing awaits it; the panel load and the status fetch run
        /// concurrently, and the rest runs only once both have finished.
        /// </summary>
        protected override async void OnStart()
        {
            Task<CashbackInSlotPanel> createCashbackPanelTask = LoadAndCreateCashbackPanel();
            Task<CashbackStatusesModel> getCashbackStatusTask = _cashbackDataService.GetCashbackStatus(GameId);
            await Task.WhenAll(createCashbackPanelTask, getCashbackStatusTask);

            // The controller may have been stopped while awaiting. OnStop has already run, so a
            // panel created during the wait is torn down here before returning.
            if (!IsControllerAlive)
            {
                if (createCashbackPanelTask.Result != null)
                {
                    _cashbackPanel = createCashbackPanelTask.Result;
                    RemoveCashbackPanel();
                }

                return;
            }

            // A null panel means the assets failed to load or the controller stopped during
            // loading, so the controller completes without showing anything.
            if (createCashbackPanelTask.Result == null)
            {
                Log.Error("Showing the cashback icon was interrupted. Assets haven't been loaded.");
                Complete(Unit.Nothing);
                return;
            }

            _cashbackPanel = createCashbackPanelTask.Result;

            // The panel already exists here, so it must be removed before completing, unlike in
            // the null-panel case above.
            if (getCashbackStatusTask.Result == CashbackStatusesModel.Empty)
            {
                Log.Error("Showing the cashback icon was interrupted. Cashback Status is null.");
                RemoveCashbackPanel();
                Complete(Unit.Nothing);
                return;
            }

            // The panel is filled with the status before it is set on the token, so it first
            // appears with current data.
            _showViewToken =_canvasInSlotPresenter.RequestToShowView(ViewLayer.Overlay, GameFeature.Cashback);
            _cashbackPanel.UpdatePanel(getCashbackStatusTask.Result);
            _showViewToken.SetView(_cashbackPanel);
            
            // Handlers are attached only after a fully successful start; Unsubscribe still works
            // after the failure paths, because removing a handler that was never added does
            // nothing.
            Subcribe();
        }

        /// <summary>
        /// Returns null instead of a panel when the controller stops during the asset wait or the
        /// "cashback" assets did not load; StopToken is passed to both awaits.
        /// </summary>
        private async Task<CashbackInSlotPanel> LoadAndCreateCashbackPanel()
        {
            bool isLoaded = await _assetsHandler.RequestAndWait("cashback", StopToken);

            if (!IsControllerAlive || !isLoaded)
            {
                Log.Error("Controller is not alive or assets are not ready.");
                return null;
            }

            return await UIFactory.CreateAndInitializeAsync<CashbackInSlotPanel>(StopToken);
        }

        /// <summary>
        /// Tooltip types pull in-app user messages for the DepositAchieved trigger, icon types open
        /// the payment page tagged with the cashback-icon source, and any other panel type is
        /// ignored.
        /// </summary>
        private async void PanelTooltipClicked(CashbackPanelType panelType)
        {
            switch (panelType)
            {
                case CashbackPanelType.UncompletedWagerTooltip:
                case CashbackPanelType.CompletedWagerTooltip:
                    await _commandFactory.Get<IPullUserMessagesForSpecifiedTriggerCommand>().Execute(InAppEventType.DepositAchieved);
                    break;
                    
                case CashbackPanelType.UncompletedWagerIcon:
                case CashbackPanelType.CompletedWagerIcon:
                    await _commandFactory.Get<IOpenPaymentPageCommand>().Execute(this, TransactionSourceType.CashbackIcon);
                    break;
            }
        }

        private async void CashbackIconClicked()
        {
            await RefreshBalance();
        }

        /// <summary>
        /// Example: a bonus-created event that arrives while a click-triggered request is pending
        /// returns at once, so only one balance update with animation runs.
        /// </summary>
        private async Task RefreshBalance()
        {
            if (_isDataUpdating)
            {
                return;
            }
            
            _isDataUpdating = true;
            var cashbackData = await _cashbackDataService.GetCashbackData();
            
            // If the controller has stopped or the balances list is missing, the panel is left
            // untouched.
            if (!IsControllerAlive || cashbackData.balances == null)
            {
                _isDataUpdating = false;
                return;
            }
            
            _cashbackPanel.UpdateBalancesWithAnimation(cashbackData.balances);
            _isDataUpdating = false;
        }

        private void Subcribe()
        {
            _gameSession.SlotoClubModelRepository.SlotoClubMessageIsShowing += SlotoClubStatusUpdated;
            _cashbackStatusService.CashbackBonusCreated += OnCashbackBonusCreated;
            _cashbackStatusService.StatusChanged += OnStatusChanged;
            _cashbackPanel.TimerElapsed += IconTimerElapsed;
            _cashbackPanel.CashbackIconClicked += CashbackIconClicked;
            _cashbackPanel.TooltipClicked += PanelTooltipClicked;
            _slotCommunication.UserWin += UserWinAnyCoins;
            _slotCommunication.UserWinLessThanBet += UserWinLessThanBet;
            _slotCommunication.SpinStatusReceived += OnSpinStatusReceived;
        }

        /// <summary>
        /// Only Wager, Income and Loss status changes reload the status; other types are ignored.
        /// </summary>
        private async void OnStatusChanged(CashbackStatusItemModel model)
        {
            if (model.Type == CashbackType.Wager || model.Type == CashbackType.Income || model.Type == CashbackType.Loss)
            {
                await RefreshModel();
            }
        }

        private async void OnCashbackBonusCreated()
        {
            await RefreshBalance();
        }

        private void UserWinLessThanBet()
        {
            _cashbackPanel.StartAnimationWhenLostCoins();
        }

        private void UserWinAnyCoins()
        {
            _cashbackPanel.StartAnimationWhenWinAnyCoins();
        }

        /// <summary>
        /// Only profile clicks and play-all-games clicks reload the status; other message types do
        /// nothing.
        /// </summary>
        private async void SlotoClubStatusUpdated(ISlotoClubMessage message)
        {
            if (message.Type == SlotoClubMessageType.ClickedOnProfile || message.Type == SlotoClubMessageType.ClickedToPlayAllGames)
            {
                await RefreshModel();
            }
        }

        private void OnSpinStatusReceived()
        {
            // Guarded against a null panel, unlike the other animation handlers.
            _cashbackPanel?.StartAutoHidePanel();
        }

        private async void IconTimerElapsed()
        {
            await RefreshModel();
        }

        /// <summary>
        /// Unlike RefreshBalance, this has no in-flight guard, so timer, status and club events can
        /// each start a fetch; each fetch updates the panel when it completes, so the last to
        /// finish wins.
        /// </summary>
        private async Task RefreshModel()
        {
            CashbackStatusesModel model = await _cashbackDataService.GetCashbackStatus(GameId);
            
            if (!IsControllerAlive)
            {
                return;
            }
            
            _cashbackPanel.UpdatePanel(model);
        }

        private void RemoveCashbackPanel()
        {
            // The token is disposed before the panel is checked, so it is released even when no
            // panel exists.
            _showViewToken?.DisposeIfNotNull();

            if (_cashbackPanel == null)
            {
                Log.Error("View has not been initialized yet.");
                return;
            }

            // Skips teardown of a panel that is already disposed, but the field is still cleared
            // below.
            if (!_cashbackPanel.IsDisposed)
            {
                _cashbackPanel.Deinitialize();
                _cashbackPanel.ContentManager.UnloadHierarchy();
                _cashbackPanel.Dispose();
            }

            _cashbackPanel = null;
        }

        private void Unsubscribe()
        {
            _gameSession.SlotoClubModelRepository.SlotoClubMessageIsShowing -= SlotoClubStatusUpdated;
            _cashbackStatusService.CashbackBonusCreated -= OnCashbackBonusCreated;
            _cashbackStatusService.StatusChanged -= OnStatusChanged;

            if (_cashbackPanel != null)
            {
                _cashbackPanel.TimerElapsed -= IconTimerElapsed;
                _cashbackPanel.CashbackIconClicked -= CashbackIconClicked;
                _cashbackPanel.TooltipClicked -= PanelTooltipClicked;
            }

            _slotCommunication.UserWin -= UserWinAnyCoins;
            _slotCommunication.UserWinLessThanBet -= UserWinLessThanBet;
            _slotCommunication.SpinStatusReceived -= OnSpinStatusReceived;
        }

        protected override void OnStop()
        {
            // Unsubscribe must run first, because it detaches the panel handlers only while
            // _cashbackPanel is non-null, and RemoveCashbackPanel sets that field to null.
            Unsubscribe();
            RemoveCashbackPanel();
        }
        
        protected override void OnDispose()
        {
            // The slot communication is disposed only here, not in OnStop.
            _slotCommunication?.Dispose();
        }
    }
}
