/*
 * Drives the booster bonus popup from preview to reward. OnStart fetches a game preview, builds
 * the start model, loads assets, creates the view, fetches the gem price and shows the view
 * modally in a context picked by launch mode. View events drive the rest: a parcel click plays a
 * round and refreshes the preview, while take-it and upgrade check the coin balance, play a round,
 * show and publish the reward and pass it to Complete. InitData must supply the game data before
 * OnStart, and most awaits are followed by an IsControllerAlive check that ends with the Empty
 * reward.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using BonusGame.Api.Model.Dto;
using BonusGame.Api.Model.Dto.V1;
using EventBus;
using EventBus.Extensions;
using EventBus.Extensions.RemoteApi;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.UI;
using SF.Common.Utils;
using SF.Common.View;
using SF.Common.View.Communication;
using BRITEVEX.BoosterBonus.BonusGameContainer.Models;
using BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer;
using BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer.Builders;
using BRITEVEX.BoosterBonusEpisodes2.BonusGameContainer.Models;
using BRITEVEX.BoosterBonusEpisodes2.Services;
using BRITEVEX.BoosterBonusEpisodes2.Views;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.EventBusExtensions.Params;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SecondCurrency.API;
using BRITEVEX.SecondCurrency.API.Model;
using BRITEVEX.TextResources;
using BRITEVEX.TextValueFormatter;
using BRITEVEX.TextValueFormatter.Implementation.Container;
using XLog;

namespace BRITEVEX.BoosterBonusEpisodes2.Controllers
{
    /// <summary>
    /// UI контроллер бонусной игры с бонус-бустерами
    /// </summary>
    public class Episodes2BoosterBonusUiController : UIControllerWithResultBase<Episodes2BoosterRewardDto>
    {
        private static readonly Logger Logger = LogManager.Default.GetLogger(nameof(Episodes2BoosterBonusUiController));

        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IBalanceProvider _balanceProvider;
        private readonly IEventBusPublisher _eventBusPublisher;
        private readonly IBoosterBonusEpisodes2Service _episodes2Service;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IObservableMachineViewContext _observableMachineViewContext;
        private readonly RangeFormatContainer _formatter;
        private readonly IBoosterBonusEpisodes2Analytics _analytics;
        private readonly ISecondCurrencyBalanceService _balanceService;
        private readonly IEventBusProxy<object, object> _commandProxy;
        /// <summary>
        /// Converts service answers into models; BuildClickDto is given the current _startModel, so
        /// a start model must exist before any round is played.
        /// </summary>
        private readonly BoosterBonusEpisodes2DataBuilder _dataBuilder = new BoosterBonusEpisodes2DataBuilder();
        /// <summary>
        /// Reset to false just before a gem purchase and set to true by the SecondCurrencyChanged
        /// handler; once the purchase await returns, it decides which analytics event is sent.
        /// </summary>
        private bool _secondCurrencyBuyed;

        private BonusGameApiPreviewDto _bonusGameApiPreviewDto;
        private Episodes2BoosterBonusView _view;
        private BonusGameData _bonusGameData;
        private BoosterBonusEpisodes2ClickModel _clickModel;
        private BoosterBonusEpisodes2StartModel _startModel;
        /// <summary>
        /// Gem price fetched once in InitializeView and reused by the gems check, the purchase,
        /// analytics and every later SetViewData.
        /// </summary>
        private double _gemsAmount;
        /// <summary>
        /// Reward records of items 17 and 18, set in SetViewData; the first backs the take-it
        /// balance check, the second backs the upgrade check and its not-enough-coins popup.
        /// </summary>
        private Episodes2BoosterRewardDto _boosterRewardData;
        private Episodes2BoosterRewardDto _boosterGemsRewardData;

        public Episodes2BoosterBonusUiController(IUIFactory uiFactory,
                                                  IOverlayFactory overlayFactory,
                                                  IRemoteAssetsHandler assetsHandler,
                                                  IBoosterBonusEpisodes2Service episodes2Service,
                                                  IObservableViewContext observableViewContext,
                                                  IObservableMachineViewContext observableMachineViewContext,
                                                  IEventBusPublisher eventBusPublisher,
                                                  IBalanceProvider balanceProvider,
                                                  IBoosterBonusEpisodes2Analytics analytics,
                                                  ISecondCurrencyBalanceService balanceService,
                                                  IEventBusProxy<object, object> commandProxy) : base(uiFactory,
                                                                                                       overlayFactory)
        {
            _assetsHandler = assetsHandler;
            _episodes2Service = episodes2Service;
            _observableViewContext = observableViewContext;
            _observableMachineViewContext = observableMachineViewContext;
            _eventBusPublisher = eventBusPublisher;
            _balanceProvider = balanceProvider;
            _analytics = analytics;
            _balanceService = balanceService;
            _commandProxy = commandProxy;
            // Short range presets; used only to format the required balance shown in the
            // not-enough-coins popup.
            _formatter = new RangeFormatContainer(RangeFormatterInfoPresets.ShortRangeFormatterInfos);
            // Subscribed for the controller's whole life and removed in OnDispose; the handler
            // only flips _secondCurrencyBuyed.
            _balanceService.SecondCurrencyChanged += BalanceServiceOnSecondCurrencyChanged;
        }


        /// <summary>
        /// Заполняем данные для входа в контроллер.
        /// </summary>
        public void InitData(BonusGameData bonusGameData)
        {
            // Stored even when null; a null value ends the controller at once with the Empty
            // reward.
            _bonusGameData = bonusGameData;

            if (bonusGameData != null)
            {
                Logger.Log(LogLevel.Info, $"Bonus game initialized with guid: {_bonusGameData.Guid}");
            }
            else
            {
                Complete(Episodes2BoosterRewardDto.Empty);
            }
        }

        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// This is async void, so nothing awaits it; any exception from the start sequence is
        /// caught here and handed to Fail. The preview must be built before InitializeView, which
        /// fills the view from _startModel.
        /// </summary>
        protected override async void OnStart()
        {
            try
            {
                await BuildStartModel();
                // BuildStartModel reports no failure to its caller, so this liveness check is the
                // only gate before InitializeView.
                if (!IsControllerAlive)
                {
                    Logger.Log(LogLevel.Error, "GetGamePreview failed or controller dead.");
                    Complete(Episodes2BoosterRewardDto.Empty);
                    return;
                }

                await InitializeView();
            }
            catch (Exception e)
            {
                Fail(e);
            }
        }


        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            _balanceService.SecondCurrencyChanged -= BalanceServiceOnSecondCurrencyChanged;
            // RemoveViewHandlers skips a null view, since disposal can come before InitializeView
            // has created one.
            RemoveViewHandlers();
            _view.DisposeIfNotNull();
        }

        private async Task BuildStartModel()
        {
            var bonusGameApiPreviewDto = await _episodes2Service.GetGamePreview(_bonusGameData.Guid, true);
            if (bonusGameApiPreviewDto == null || !IsControllerAlive)
            {
                Logger.Log(LogLevel.Error, "BonusGameApiPreviewDto is null or controller dead.");
                Complete(Episodes2BoosterRewardDto.Empty);
                return;
            }

            _bonusGameApiPreviewDto = bonusGameApiPreviewDto;
            // Both fields are replaced only here, so after a failed refresh from
            // View_OnParcelClicked the previous start model remains.
            _startModel = _dataBuilder.BuildStartDto(_bonusGameApiPreviewDto);
        }

        private async Task InitializeView()
        {
            // The feature's assets must be loaded before the view is created on the next step.
            var successResourcesLoaded = await _assetsHandler.RequestAndWait(BoosterBonusEpisodes2BonusConstants.ProfileAssetsTag, StopToken);
            if (!IsControllerAlive || !successResourcesLoaded)
            {
                Logger.Log(LogLevel.Error, $"Resources by tag {BoosterBonusEpisodes2BonusConstants.ProfileAssetsTag} were not loaded. Or controller is not alive {IsControllerAlive}");
                Complete(Episodes2BoosterRewardDto.Empty);
                return;
            }

            _view = await UIFactory.CreateAndInitializeAsync<Episodes2BoosterBonusView>(StopToken);
            if (!IsControllerAlive || _view == null)
            {
                Logger.Log(LogLevel.Error, "View was not created, controller is not alive!");
                Complete(Episodes2BoosterRewardDto.Empty);
                return;
            }

            // SetViewData just below needs the price, so it is fetched before the view is filled.
            var gemsAmount = await _episodes2Service.CalculatePriceAsync();
            if (!IsControllerAlive)
            {
                Logger.Log(LogLevel.Error, "Payment value returned, but controller is not alive!");
                Complete(Episodes2BoosterRewardDto.Empty);
                return;
            }

            _gemsAmount = gemsAmount;

            SetViewData(_startModel, _gemsAmount);

            // Handlers are attached after SetViewData and before the view is shown, so no click
            // arrives before the reward records have been read.
            AddViewHandlers();

            var viewContext = GetSourceViewContext(_bonusGameData.LaunchMode);

            // When the chosen context reports IsLocked, the modal goes into a child created from
            // it; otherwise it goes into the context itself.
            var lockedContext = viewContext.IsLocked ? viewContext.CreateChild(default) : viewContext;

            // From here on, the game flow runs in the view event handlers.
            await lockedContext.ShowModal(_view, StopToken);
        }

        /// <summary>
        /// Must mirror RemoveViewHandlers event for event; a handler added here but not removed
        /// there stays attached after disposal.
        /// </summary>
        private void AddViewHandlers()
        {
            _view.ParcelClicked += View_OnParcelClicked;
            _view.MissOutClicked += View_OnMissOutClicked;
            _view.NoIWillMissOutClicked += View_NoIWillMissOutClicked;
            _view.YesIWillMissOutClicked += View_OnYesIWillMissOutClicked;
            _view.TakeItClicked += View_TakeItClicked;
            _view.StoreUpgradeClicked += View_StoreUpgradeClicked;
            _view.BackButtonClicked += View_BackButtonClicked;
        }

        /// <summary>
        /// Analytics only; the popup stays open and no round is played.
        /// </summary>
        private void View_OnMissOutClicked()
        {
            _analytics.SendBonusMissOut(_bonusGameData.Type, _bonusGameData.LaunchMode.ToString(), _bonusGameData.Guid);
        }

        private void View_NoIWillMissOutClicked()
        {
            _analytics.SendBonusMissOutNo(_bonusGameData.Type, _bonusGameData.LaunchMode.ToString(), _bonusGameData.Guid);
        }

        private void RemoveViewHandlers()
        {
            if (_view != null)
            {
                _view.ParcelClicked -= View_OnParcelClicked;
                _view.MissOutClicked -= View_OnMissOutClicked;
                _view.NoIWillMissOutClicked -= View_NoIWillMissOutClicked;
                _view.YesIWillMissOutClicked -= View_OnYesIWillMissOutClicked;
                _view.TakeItClicked -= View_TakeItClicked;
                _view.StoreUpgradeClicked -= View_StoreUpgradeClicked;
                _view.BackButtonClicked -= View_BackButtonClicked;
            }
        }

        private void View_BackButtonClicked()
        {
            // Publishes BackToLobby without calling Complete or closing the view itself.
            _eventBusPublisher.PublishSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby");
        }

        /// <summary>
        /// Логика по кнопке "Обновить ставку".
        /// </summary>
        private async void View_StoreUpgradeClicked()
        {
            // Upgrade path. Controls are disabled while it runs and re-enabled on each early
            // return that keeps the popup open. It checks coins against the gems record, then
            // gems; with too few gems it opens the gem purchase and returns, so the booster is
            // bought on a later press. With enough gems it buys, plays a round as
            // SelectionPopupGemsBtn, shows the reward, publishes it and closes.
            _analytics.SendBonusUpgrade(_bonusGameData.Type, _bonusGameData.LaunchMode.ToString(), _bonusGameData.Guid);

            _view.SetActiveControls(false);

            // Достаточно ли денег на балансе чтобы потратить ставку
            if (!await UserHasEnoughBalance(true))
            {
                var spinLimitForGemsReward = _boosterGemsRewardData.SpinLimit;
                // The popup shows TotalBet × SpinLimit of the gems record, for example 50 × 40 =
                // 2000 in short format, along with that record's spin limit.
                _view.ShowNotEnoughCoinsPopup(_formatter.Format(GemsRewardRequiredBalance()), spinLimitForGemsReward);

                _analytics.SendBonusNoCoins(_bonusGameData.Type, _bonusGameData.LaunchMode.ToString(), _bonusGameData.Guid, true.ToString());

                _view.SetActiveControls(true);

                return;
            }

            // Достаточно ли гемов для покупки
            if (_episodes2Service.DoesUserNeedMoreGems(_gemsAmount))
            {
                // Cleared before the purchase so that only a currency change during this purchase
                // counts as bought.
                _secondCurrencyBuyed = false;

                // Passes this controller, the price and the parsed booster type; only the flag set
                // by the currency event tells whether gems were bought.
                await _episodes2Service.BuyWithSecondCurrency(this, _gemsAmount, GetBoosterType());

                if (!IsControllerAlive)
                {
                    Logger.Log(LogLevel.Error, "Payment value returned, but controller is not alive!");
                    Complete(Episodes2BoosterRewardDto.Empty);
                    return;
                }

                if (_secondCurrencyBuyed)
                {
                    _analytics.SendBonusUpgradeBuyGemsAccepted(_bonusGameData.Type, _bonusGameData.LaunchMode.ToString(), _bonusGameData.Guid);
                }
                else
                {
                    _analytics.SendBonusUpgradeBuyGemsRejected(_bonusGameData.Type, _bonusGameData.LaunchMode.ToString(), _bonusGameData.Guid);
                }

                _view.SetActiveControls(true);

                return;
            }

            _analytics.SendBonusUpgradeEnoughGems(_bonusGameData.Type, _bonusGameData.LaunchMode.ToString(), _bonusGameData.Guid);

            // A false result re-enables the controls and leaves the popup open for another try.
            var isPurchaseDone = await _episodes2Service.PurchaseInternalAsync(GetBoosterType());
            if (!IsControllerAlive)
            {
                Logger.Log(LogLevel.Error, "Purchase failed or controller is not alive!");
                Complete(Episodes2BoosterRewardDto.Empty);
            }

            if (isPurchaseDone)
            {
                _analytics.SendBonusSpentGems(_bonusGameData.Type, _bonusGameData.LaunchMode.ToString(), _bonusGameData.Guid, _gemsAmount.ToString());
            }
            else
            {
                _view.SetActiveControls(true);
                return;
            }

            // PlayRound stores the server answer in _clickModel, which the reward popup,
            // SendReward and ClosePopup then read.
            await PlayRound(Episodes2UserChoice.SelectionPopupGemsBtn);

            if (!IsControllerAlive)
            {
                Logger.Log(LogLevel.Error, "Bonus game play failed or controller is not alive!");
                Complete(Episodes2BoosterRewardDto.Empty);
                return;
            }

            // The second argument is false on this path and true on the take-it path.
            await _view.ShowRewardPopup(_clickModel.Reward.BoosterId, false);

            if (!IsControllerAlive)
            {
                Logger.Log(LogLevel.Error, "Controller died!");
                Complete(Episodes2BoosterRewardDto.Empty);
                return;
            }

            // The reward is published before ClosePopup calls Complete with the same reward.
            SendReward();

            ClosePopup();
        }

        private void BalanceServiceOnSecondCurrencyChanged(SecondCurrencyInfo obj)
        {
            // Any second-currency change, whatever its content, marks the pending purchase as
            // done.
            _secondCurrencyBuyed = true;
        }

        private async void View_TakeItClicked()
        {
            // Take-it path: the same order as the upgrade path but without gems. It checks coins
            // against the item 17 record and plays the round as SelectionPopupPlayBtn.
            _analytics.SendBonusTakeIt(_bonusGameData.Type, _bonusGameData.LaunchMode.ToString(), _bonusGameData.Guid);

            _view.SetActiveControls(false);

            // Достаточно ли денег на балансе чтобы потратить ставку
            if (!await UserHasEnoughBalance())
            {
                // Shows the required balance from the take-it record and its spin limit; false in
                // the analytics call marks the non-upgrade case.
                _view.ShowNotEnoughCoinsPopup(_formatter.Format(RewardRequiredBalance()), _boosterRewardData.SpinLimit);
                _analytics.SendBonusNoCoins(_bonusGameData.Type, _bonusGameData.LaunchMode.ToString(), _bonusGameData.Guid, false.ToString());

                _view.SetActiveControls(true);
                return;
            }

            _analytics.SendBonusTakeItEnoughCoins(_bonusGameData.Type, _bonusGameData.LaunchMode.ToString(), _bonusGameData.Guid);

            await PlayRound(Episodes2UserChoice.SelectionPopupPlayBtn);

            if (!IsControllerAlive)
            {
                Logger.Log(LogLevel.Error, "Bonus game play failed or controller is not alive!");
                Complete(Episodes2BoosterRewardDto.Empty);
                return;
            }

            await _view.ShowRewardPopup(_clickModel.Reward.BoosterId, true);

            if (!IsControllerAlive)
            {
                Logger.Log(LogLevel.Error, "Controller died!");
                Complete(Episodes2BoosterRewardDto.Empty);
                return;
            }

            SendReward();

            ClosePopup();
        }

        private async Task<bool> UserHasEnoughBalance(bool upgraded = false)
        {
            // Fetches a fresh balance on each call, and upgraded selects the gems record. Example:
            // a balance of 1500 against TotalBet 100 and SpinLimit 20 gives 1500 >= 2000, which is
            // false; a balance of exactly 2000 passes.
            var actualBalance = await _balanceProvider.FetchActualBalance();
            return upgraded ? actualBalance >= GemsRewardRequiredBalance() : actualBalance >= RewardRequiredBalance();
        }

        private double RewardRequiredBalance()
        {
            // Coins needed for the take-it reward: the bet per spin times the spin limit.
            return _boosterRewardData.TotalBet * _boosterRewardData.SpinLimit;
        }

        private double GemsRewardRequiredBalance()
        {
            return _boosterGemsRewardData.TotalBet * _boosterGemsRewardData.SpinLimit;
        }

        private async void View_OnYesIWillMissOutClicked()
        {
            // Confirmed miss-out: the round is played with SelectionPopupMissOutYesBtn and the
            // rejection is published. ClosePopup then completes with that round's reward, or with
            // Empty when the controller has died.
            _analytics.SendBonusMissOutYes(_bonusGameData.Type, _bonusGameData.LaunchMode.ToString(), _bonusGameData.Guid);

            await PlayRound(Episodes2UserChoice.SelectionPopupMissOutYesBtn);

            _eventBusPublisher.PublishSimple("BRITEVEX.BonusGame", "BoosterEpisodes2BonusGameRejected");

            ClosePopup();
        }

        private void SendReward()
        {
            // Copies the five reward fields of the last round into the BoosterRewardDto contract
            // and publishes it on the BRITEVEX.BonusGame channel.
            var result = new BoosterRewardDto(_clickModel.Reward.TotalBet, _clickModel.Reward.MachineId,
                                              _clickModel.Reward.SpinLimit, _clickModel.Reward.BoosterId, _clickModel.Reward.BoosterValue);

            _eventBusPublisher.Publish<object>("BRITEVEX.BonusGame",
                                       "BoosterBonusRewardGiven",
                                       result);
        }

        private void ClosePopup()
        {
            // Final step of each reward path: closes the view and completes with the last round's
            // reward.
            if (IsControllerAlive == false)
            {
                Complete(Episodes2BoosterRewardDto.Empty);
                return;
            }

            _view.DoClose(true);

            Complete(_clickModel.Reward);
        }

        private async void View_OnParcelClicked()
        {
            // Parcel path: plays a round, fetches a fresh preview, refills the view from the new
            // start model with the stored gem price and restarts the view's game; the controller
            // stays open.
            await PlayRound(Episodes2UserChoice.ParcelBtn);
            if (!IsControllerAlive)
            {
                Logger.Log(LogLevel.Error, "Bonus game play failed or controller is not alive!");
                Complete(Episodes2BoosterRewardDto.Empty);
                return;
            }

            await BuildStartModel();

            if (!IsControllerAlive)
            {
                Logger.Log(LogLevel.Error, "Bonus preview failed or controller is not alive!");
                Complete(Episodes2BoosterRewardDto.Empty);
                return;
            }

            SetViewData(_startModel, _gemsAmount);

            await _view.StartGame();
        }

        private async Task PlayRound(Episodes2UserChoice userChoice)
        {
            // The choice is sent as its integer value.
            var dto = await _episodes2Service.PlayBonusGame(_bonusGameData.Guid, (int)userChoice, true);
            // On failure, _clickModel keeps its previous value, and HandleError shows the error
            // popup, sends the user to the lobby and completes with Empty.
            if (dto == null)
            {
                Logger.Log(LogLevel.Error, "Bonus game play failed");
                await HandleError();
                return;
            }

            if (!IsControllerAlive)
            {
                Logger.Log(LogLevel.Error, "Controller is not alive!");
                await HandleError();
                return;
            }

            // Built against the current start model.
            _clickModel = _dataBuilder.BuildClickDto(dto, _startModel);
        }

        private async Task HandleError()
        {
            // Uses the controller's own ViewContext, not the context chosen by launch mode for the
            // modal.
            await ShowErrorPopup(ViewContext);

            //Возврат в лобби
            _eventBusPublisher.PublishSimple("BRITEVEX.Machines:MachinesActivity", "BackToLobby");
            Complete(Episodes2BoosterRewardDto.Empty);
        }

        private Task ShowErrorPopup(IViewContext lockedContext)
        {
            if (!IsControllerAlive || !lockedContext.IsAlive)
            {
                // Returning a completed task lets HandleError still publish BackToLobby and
                // complete when no popup can be shown.
                return Task.CompletedTask;
            }

            // Runs the ContactSupport command of ServicePopups with the oops title, the mini game
            // error text and an OK button.
            return _commandProxy.Execute("ServicePopups", "ContactSupport",
                                         new ContactSupportBusCommandParams(lockedContext,
                                                                            new PopupTextDescriptor(AppResources.Popups_title_OopsWithDots, AppResources.MiniGame_ErrorPopup_Text, AppResources.Popups_btnName_Ok)));
        }

        private void SetViewData(BoosterBonusEpisodes2StartModel dto, double gemsAmount)
        {
            // FirstOrDefault with ?. yields null when the item is absent or has no reward.
            var boosterReward = dto.BoosterItemInfos.FirstOrDefault(b => b.ItemId == 17)?.BoosterReward;
            var boosterGemsReward = dto.BoosterItemInfos.FirstOrDefault(b => b.ItemId == 18)?.BoosterReward;
            // The stored pair is replaced only when both are present, so a preview missing either
            // keeps the previous pair for the balance checks, while the view still gets the new
            // values.
            if (boosterReward != null && boosterGemsReward != null)
            {
                _boosterRewardData = boosterReward;
                _boosterGemsRewardData = boosterGemsReward;
            }

            // RoundId is read from _startModel, which every caller passes as dto.
            _view.SetData(_startModel.RoundId, GetBoosterType(), boosterReward, boosterGemsReward, gemsAmount);
        }

        private Episodes2BoosterType GetBoosterType()
        {
            // Case-insensitive parse of the type string; a numeric string also parses.
            if (!System.Enum.TryParse(_bonusGameData.Type, true, out Episodes2BoosterType bonusGameTypeFromString))
            {
                Logger.Log(LogLevel.Error, $"BoosterBonusEpisodes2: Bonus game with guid {_bonusGameData.Guid} and type {_bonusGameData.Type} is not supported");
                // Unsupported types map to None and are logged again on each call.
                return Episodes2BoosterType.None;
            }

            return bonusGameTypeFromString;
        }

        private IViewContext GetSourceViewContext(BonusLaunchModes launchMode)
        {
            // Direct uses this controller's own context, MachineList uses the machine view
            // context, and any other mode uses the general observable view context.
            switch (launchMode)
            {
                case BonusLaunchModes.Direct:
                    return ViewContext;
                case BonusLaunchModes.MachineList:
                    return _observableMachineViewContext.ViewContext;
                default:
                    return _observableViewContext.ViewContext;
            }
        }
    }
}
