/*
 * Drives the power-up panel of an adventure mission: it draws the power-up state on the panel,
 * runs a countdown while a power-up is active, and sells an inactive one for gold coins. The model
 * is updated from two places, the progress service's PowerUpReceived event and the purchase flow.
 * Both go through UpdatePowerUpModel, which reloads the active mission's map info under a one-slot
 * semaphore and then calls SetPowerUpModel and UpdatePowerUpView in that order. After a successful
 * purchase the view is blocked until a configured timeout ends or PowerUpReceived arrives,
 * whichever comes first, and the model is reloaded only once.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Nito.AsyncEx;
using XLog;
using Core;
using Core.Utils;
using Monosyne.Ext;
using Monosyne.Utils.Numbers;
using BRITEVEX.Adventures.Command;
using BRITEVEX.Adventures.Model.FullInfo;
using BRITEVEX.Adventures.Service;
using BRITEVEX.Adventures.Service.Analytics;
using BRITEVEX.Adventures.View.Machine;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Payments;
using BRITEVEX.Payments.API;
using BRITEVEX.Payments.API.Contracts.Service;
using BRITEVEX.Payments.API.Model;
using DynamicConfig;
using Monosyne.Ext.Delegates;
using PaymentPageTemplate.API.Model;

namespace BRITEVEX.Adventures.Controller.Machines.Controller
{
    public class AdventurePowerUpProgressController : UIControllerBase
    {
        /// <summary>
        /// Raised after each redraw of an available power-up, with its IsActive flag; it starts as
        /// an empty lambda so it can be invoked without a null check.
        /// </summary>
        public event Action<bool> PowerUpViewUpdated = isActive => { };
        
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AdventurePowerUpProgressController));

        private readonly ICommandFactory _commandFactory;
        private readonly IPaymentFlow _paymentFlow;
        private readonly IAdventuresService _adventureService;
        private readonly IAdventurePowerUpProgressPanel _panel;
        private readonly AdventuresProgressService _adventuresProgressService;
        private readonly IDynamicConfig _dynamicConfig;

        private AdventureSecondsTicker _secondsTicker;
        private PowerUpModel _powerUpModel;

        /// <summary>
        /// Allows one UpdatePowerUpModel at a time, so the purchase path and the PowerUpReceived
        /// path cannot interleave their reload and redraw.
        /// </summary>
        private readonly SemaphoreSlim _modelUpdateLock = new SemaphoreSlim(1);
        /// <summary>
        /// Exists only while a purchase waits for the new model; OnPowerUpReceived cancels it to
        /// end that wait early.
        /// </summary>
        private CancellationTokenSource _modelUpdateTimeoutCts;

        /// <summary>
        /// Option behind the buy button; it stays Empty until an inactive power-up has been drawn,
        /// and clicks are ignored while it is Empty.
        /// </summary>
        private PaymentPageTemplateOptionModel _powerUpPaymentOption = PaymentPageTemplateOptionModel.Empty;

        public AdventurePowerUpProgressController(UIFactory uiFactory, IOverlayFactory overlayFactory,
            ICommandFactory commandFactory,
            IPaymentFlow paymentFlow,
            IAdventuresService adventureService,
            IAdventurePowerUpProgressPanel panel,
            AdventuresProgressService adventuresProgressService,
            IDynamicConfig dynamicConfig) : base(uiFactory, overlayFactory)
        {
            _commandFactory = commandFactory;
            _paymentFlow = paymentFlow;
            _adventureService = adventureService;
            _adventuresProgressService = adventuresProgressService;
            _dynamicConfig = dynamicConfig;
            _panel = panel;

            // Added here rather than in OnStart; the purchase handler removes itself while a
            // purchase runs, and OnDispose removes it for good.
            _panel.PurchasePowerUpClicked += OnPurchasePowerUpClicked;
        }
        protected override void OnInitialize()
        {
        }
        
        protected override void OnStart()
        {
            _adventuresProgressService.PowerUpReceived += OnPowerUpReceived;
            
            // Resumes a countdown paused by OnStop; until an active power-up has been drawn there
            // is no ticker and nothing happens.
            _secondsTicker?.Start();
        }

        /// <summary>
        /// Stores the model that IsPowerUpActive, the countdown and the log lines read directly, so
        /// it must be called before any of them are used.
        /// </summary>
        public void SetPowerUpModel(PowerUpModel powerUp)
        {
            _powerUpModel = powerUp;

            _panel.SetPowerUpAvailable(_powerUpModel.IsAvailable);

        }

        public bool IsPowerUpActive => _powerUpModel.IsActive;

        /// <summary>
        /// Active power-ups get the timer and a fresh countdown. Inactive ones get the buy button,
        /// priced from the first option of the payment page, or no button when that option is
        /// Empty. An unavailable power-up leaves the panel unchanged and raises no event.
        /// </summary>
        public async Task UpdatePowerUpView(PowerUpModel powerUp)
        {
            if(!IsControllerAlive) 
                return;
            if (powerUp.IsAvailable)
            {
                _panel.SetPowerUpDuration(powerUp.DurationSec);
                if (powerUp.IsActive)
                {
                    _panel.ShowPowerUpTimer();

                    RunPowerUpTimer();
                }
                else
                {
                    _panel.HidePowerUpTimer();

                    // The controller may stop during this await, so the alive check that follows
                    // must run before the panel is touched.
                    var paymentPage = await _commandFactory.Get<GetAdventurePowerUpPaymentPageCommand>().Execute();
                    if (!IsControllerAlive)
                        return;

                    _powerUpPaymentOption = paymentPage.FirstPaymentOption;
                        
                    if (_powerUpPaymentOption != PaymentPageTemplateOptionModel.Empty)
                    {
                        _panel.SetPowerUpPrice(_powerUpPaymentOption.Cost);
                    }
                    else
                    {
                        _panel.HidePowerUpButton();
                    }
                    
                    Log.Info(LogCategory.Feature, "PowerUp finished");
                }

                PowerUpViewUpdated(powerUp.IsActive);
            }
        }
        
        /// <summary>
        /// Removing the handler while the purchase runs keeps repeated clicks from starting a
        /// second purchase. It is added back at the end whatever the spending result, except when
        /// the controller is no longer alive after the payment.
        /// </summary>
        private async void OnPurchasePowerUpClicked()
        {
            if (_powerUpPaymentOption == PaymentPageTemplateOptionModel.Empty)
                return;
            
            _panel.PurchasePowerUpClicked -= OnPurchasePowerUpClicked;

            Log.Info(LogCategory.Feature, "Purchase PowerUp button clicked");

            var res = await _paymentFlow.BuyWithSecondCurrency(this,
                pageAttributeId: _powerUpPaymentOption.PageAttributeId,
                price: _powerUpPaymentOption.Cost,
                sourceType: TransactionSourceType.AdventuresPowerUps,
                currency: CurrencyId.GoldCoins);
            if(!IsControllerAlive)
                return;

            if (res == SecondCurrencySpendingResultType.CurrencyGotSpent)
            {
                // The view lock and overlay block further interaction until the reloaded model has
                // been drawn.
                using (await ViewContext.Lock())
                using (OverlayFactory.Show(ViewContext))
                {
                    _modelUpdateTimeoutCts = new CancellationTokenSource();
                    // The setting is in seconds: a value of 5 gives a 5000 ms wait, and zero or a
                    // negative value skips the wait so the model is reloaded at once.
                    var modelUpdateTimeoutMs = _dynamicConfig.Get<int>("adventures:power_up_purchase_timeout") * 1000;
                    var modelUpdateTimeout = modelUpdateTimeoutMs > 0 ? Task.Delay(modelUpdateTimeoutMs, _modelUpdateTimeoutCts.Token) : TaskUtils.CompletedTask;

                    try
                    {
                        // If PowerUpReceived arrives first, it has already reloaded the model and
                        // cancelled this delay; the TaskCanceledException is swallowed, so
                        // UpdatePowerUpModel is not called a second time.
                        await modelUpdateTimeout;
                        if(!IsControllerAlive)
                            return;
                        
                        await UpdatePowerUpModel();
                    }
                    catch (TaskCanceledException)
                    {
                    }
                    finally
                    {
                        // Cleared in finally so a PowerUpReceived outside a purchase finds no
                        // token to cancel.
                        _modelUpdateTimeoutCts.Dispose();
                        _modelUpdateTimeoutCts = null;
                    }
                }
            }

            _panel.PurchasePowerUpClicked += OnPurchasePowerUpClicked;
        }

        /// <summary>
        /// Cancelling only after the reload keeps the purchase overlay up until the new state has
        /// been drawn.
        /// </summary>
        private async void OnPowerUpReceived()
        {
            // Runs before the reload and before the alive check, so it logs the state held before
            // the update.
            Log.Info(LogCategory.Feature, $"PowerUp received - current info: DurationSec={_powerUpModel.DurationSec}, IsActive={_powerUpModel.IsActive}");

            if(!IsControllerAlive)
                return;
            
            await UpdatePowerUpModel();

            _modelUpdateTimeoutCts?.Cancel();
            Log.Info(LogCategory.Feature, $"PowerUp received - new info: DurationSec={_powerUpModel.DurationSec}, IsActive={_powerUpModel.IsActive}");
        }

        private async Task UpdatePowerUpModel()
        {
            using (await _modelUpdateLock.LockAsync(default(CancellationToken)))
            {
                // The mission id comes from the cached lobby info, while the map info is fetched
                // again, tied to StopToken.
                var activeMissionId = _adventureService.GetAdventureLobbyCachedInfo().GetActiveMission().Id;
                
                var missionInfo = await _adventureService.UpdateAdventureMapInfo(activeMissionId, StopToken);
                if(!IsControllerAlive)
                    return;

                SetPowerUpModel(missionInfo.PowerUpInfo);

                await UpdatePowerUpView(missionInfo.PowerUpInfo);
            }
        }

        /// <summary>
        /// Stops any running ticker first so that only one countdown drives the panel. The new
        /// ticker runs on the canvas frame pulse, reports each tick to UpdatePowerUpTimer and, when
        /// it ends, redraws from the stored model.
        /// </summary>
        private void RunPowerUpTimer()
        {
            _secondsTicker?.Stop();

            _secondsTicker = new AdventureSecondsTicker(
                Canvas.GetFramePulse(),
                _powerUpModel.RemainingTime, 
                UpdatePowerUpTimer,
                () =>
                {
                    UpdatePowerUpView(_powerUpModel);
                });
                
            _secondsTicker.Start();
        }

        private void UpdatePowerUpTimer(TimeSpan remainingTime)
        {
            _panel.UpdateRemainingPowerUpTime(remainingTime);
        }

        protected override void OnStop()
        {
            // Pauses the countdown; OnStart restarts this same ticker.
            _secondsTicker?.Stop();
        }

        protected override void OnDispose()
        {
            // Both subscriptions end here, including the click handler the constructor added.
            _adventuresProgressService.PowerUpReceived -= OnPowerUpReceived;
            _panel.PurchasePowerUpClicked -= OnPurchasePowerUpClicked;
        }
    }
}
