/*
 * Runs the star dice bonus from roll to collection. OnStart gets a roll from the time-bonuses
 * service or, when the migration feature is off, from the legacy dice API, and then waits for the
 * "dice_bonus" remote assets. With assets, ShowDiceBonus builds the dice scene inside a
 * snapshot-back wrapper and rolls it, and the scene's CollectClicked event drives
 * OnCollectClicked, which collects, updates and animates the balance, and can share. Without
 * assets, RunWithoutRemoteResources shows a plain popup and collects from it. The migration flag
 * is read again at each collect, and OnStop tears down whatever scene and context were created.
 */
using System;
using System.Threading.Tasks;
using ApiCommunication.Exceptions;
using Autofac;
using Core;
using Core.Extensions;
using Core.Utils;
using DynamicConfig;
using EventBus.Extensions.RemoteApi;
using EventStreaming.Shared;
using Monosyne;
using Monosyne.Content.Assets;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.UI.Controls;
using SF.Common.UI.Controls.V3;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Bonuses.API.Contracts;
using BRITEVEX.Bonuses.API.Models;
using BRITEVEX.Bonuses.API.Models.DiceBonus;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Balance;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Segmentation.API;
using BRITEVEX.Shared;
using BRITEVEX.Shared.Common.Model;
using BRITEVEX.Shared.ContactSupport;
using BRITEVEX.Shared.Gifts.View;
using BRITEVEX.Shared.SlotoClub.Model.Interfaces;
using BRITEVEX.Sharing.API;
using BRITEVEX.Sharing.API.Command;
using BRITEVEX.Machines.Contracts.Operations;
using BRITEVEX.Promotions.Model;
using BRITEVEX.Promotions.Repository;
using BRITEVEX.RegistrationReminders.API.Model;
using BRITEVEX.StarDiceBonus.Model;
using BRITEVEX.StarDiceBonus.View;
using BRITEVEX.TextResources;
using BRITEVEX.TimeBonuses.API.Model.StarDiceBonus.Settings;
using BRITEVEX.TimeBonuses.API.Model.StarDiceBonus.Roll;
using BRITEVEX.TimeBonuses.API.Service;
using BRITEVEX.UserBonuses.API;
using BRITEVEX.UserBonuses.API.Extension;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using XLog;

namespace BRITEVEX.StarDiceBonus.Controller
{
    public class StarDiceBonusController : UIControllerWithResultBase
    {
        private static readonly Logger Log = LogManager.Default.GetLogger("StarDiceBonusController");

        /// <summary>
        /// Valid face ids for a roll run from MinWinIndex to MaxWinIndex inclusive, as checked by
        /// IsSpinResponseCorrect. Face 1 is also the joker face, so a roll of 1 is both valid and
        /// shown as a joker win.
        /// </summary>
        private const int MinWinIndex = 1;
        private const int MaxWinIndex = 6;
        private const int JokerIndex = 1;
        
        private readonly IStarDiceBonusApi _starDiceBonusApi;
        private readonly ICommandFactory _commandFactory;
        private readonly IExecutionStrategies _executionStrategies;
        private readonly GameSession _gameSession;
        private readonly IBalanceProvider _balanceProvider;
        private readonly ViewContext.Factory _viewContextFactory;
        private readonly IBalanceUpdater _balanceUpdater;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IDynamicConfig _dynamicConfig;
        private readonly GenericCommandProxy _commandProxy;
        private readonly ISharingAvailabilityProvider _sharingAvailabilityProvider;
        private readonly IGamerSettings _gamerSettings;
        private readonly ITimeBonusesService _timeBonusesService;
        private readonly IUserBonusService _bonusFrontend;
        private readonly IFeatureProvider _featureProvider;
        
        /// <summary>
        /// Created only when the remote assets are ready; OnStop disposes it whenever it is
        /// non-null.
        /// </summary>
        private StarDiceBonusScene _scene;
        private SnapshotBackWrapperNode _snapshotBackWrapper;
        private ViewContext _viewContext;
        /// <summary>
        /// Guards WrapAndAddScene and UnwrapAndRemoveScene so the view is wrapped at most once and
        /// unwrapped only when wrapped. OnCollectClicked clears it early, which turns the unwrap in
        /// OnStop into a no-op.
        /// </summary>
        private bool _isSceneAdded;

        /// <summary>
        /// Set from the roll model in OnStart and passed to the bonus service on collect. On the
        /// legacy path the model is built with an empty id, and the legacy collect call does not
        /// take an id.
        /// </summary>
        private string _bonusId;

        public StarDiceBonusController(
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IStarDiceBonusApi starDiceBonusApi,
            ICommandFactory commandFactory,
            IExecutionStrategies executionStrategies,
            GameSession gameSession,
            IBalanceProvider balanceProvider,
            ViewContext.Factory viewContextFactory,
            IBalanceUpdater balanceUpdater,
            IRemoteAssetsHandler assetsHandler,
            IDynamicConfig dynamicConfig,
            GenericCommandProxy commandProxy,
            ISharingAvailabilityProvider sharingAvailabilityProvider,
            IGamerSettings gamerSettings,
            ITimeBonusesService timeBonusesService,
            IUserBonusService bonusFrontend,
            IFeatureProvider featureProvider)
            : base(uiFactory, overlayFactory)
        {
            _starDiceBonusApi = starDiceBonusApi;
            _commandFactory = commandFactory;
            _executionStrategies = executionStrategies;
            _gameSession = gameSession;
            _balanceProvider = balanceProvider;
            _viewContextFactory = viewContextFactory;
            _balanceUpdater = balanceUpdater;
            _assetsHandler = assetsHandler;
            _dynamicConfig = dynamicConfig;
            _commandProxy = commandProxy;
            _sharingAvailabilityProvider = sharingAvailabilityProvider;
            _gamerSettings = gamerSettings;
            _timeBonusesService = timeBonusesService;
            _bonusFrontend = bonusFrontend;
            _featureProvider = featureProvider;
        }

        public override bool HasFastInitialization => true;

        /// <summary>
        /// Popups and overlays use the context built on the scene's snapshot-back node once
        /// ShowDiceBonus has created it, and the controller's own ViewContext before that.
        /// </summary>
        private IViewContext CurrentViewContext => _viewContext ?? ViewContext;

        protected override void OnInitialize() { }

        protected override async void OnStart()
        {
            StarDiceBonusRollModel starDiceBonusRollModel;
            double jokerMultiplier;

            // The overlay covers only the server calls for settings and roll. It is disposed
            // before the asset download, which receives OverlayFactory itself.
            using (OverlayFactory.Show(CurrentViewContext))
            {
                if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.TimeBonusesApiMigration))
                {
                    // Settings are read first only for the joker multiplier; a missing or Empty
                    // settings model ends the controller before any roll is processed.
                    var settingsModel = await _timeBonusesService.GetSettings(BonusTypeId.StarDiceBonus, -1) as StarDiceBonusSettingsModel;

                    if (!IsControllerAlive || settingsModel is null || settingsModel == StarDiceBonusSettingsModel.Empty)
                    {
                        Complete(Unit.Nothing);
                        return;
                    }

                    jokerMultiplier = settingsModel.JokerMultiplier;
                    starDiceBonusRollModel = await _timeBonusesService.ProcessBonus(BonusTypeId.StarDiceBonus) as StarDiceBonusRollModel;
                }
                else
                {
                    var spinResponse = await ExecuteWithStrategy(() => _starDiceBonusApi.SpinDiceBonus());

                    if (!IsControllerAlive || spinResponse == null)
                    {
                        Complete(Unit.Nothing);
                        return;
                    }

                    jokerMultiplier = spinResponse.jokerMultiplier;
                    // The legacy response carries no bonus id, so the model gets string.Empty, and
                    // jokerMultiplier comes from the same response rather than from settings.
                    starDiceBonusRollModel = new StarDiceBonusRollModel(string.Empty, spinResponse.winIndex, spinResponse.winMultiplier, spinResponse.baseAmount, spinResponse.totalAmount);
                }
            }

            // Guards both paths. On the migration path the cast gives null when no roll came back or
            // the model is of another type.
            if (!IsControllerAlive || starDiceBonusRollModel == null || starDiceBonusRollModel == StarDiceBonusRollModel.Empty)
            {
                Complete(Unit.Nothing);
                return;
            }
            
            // The timeout is in seconds and read from dynamic config. If isAssetsReady comes back
            // false, ShowDiceBonus takes the popup-only fallback instead of failing.
            var assetsDownloadTimeout = _dynamicConfig.Get<int>("remote_resources:default_tag_download_timeout_sec");
            bool isAssetsReady = await _assetsHandler.RequestAndWait("dice_bonus", StopToken, ViewContext, OverlayFactory, assetsDownloadTimeout);
            
            // If the controller stopped during the download, nothing is shown and Complete is not
            // called here.
            if (IsControllerAlive)
            {
                _bonusId = starDiceBonusRollModel?.BonusId;
                await ShowDiceBonus(starDiceBonusRollModel, jokerMultiplier, isAssetsReady);
            }
        }

        private async Task ShowDiceBonus(StarDiceBonusRollModel starDiceBonusRollModel, double jokerMultiplier, bool isAssetsReady)
        {
            if (isAssetsReady)
            {
                _scene = await UIFactory.CreateAndInitializeAsync<StarDiceBonusScene>(StopToken);

                if (!IsControllerAlive || _scene == null)
                {
                    Complete(Unit.Nothing);
                    return;
                }

                _scene.WithShareValueHolder(_gamerSettings.ShareCheckboxStateChecked);
            }
            else
            {
                // Without assets the fallback popup handles collection itself, so the controller
                // completes right after it, whatever the collect result.
                await RunWithoutRemoteResources(starDiceBonusRollModel);
                Complete(Unit.Nothing);
                return;
            }

            // Face ids outside 1 to 6, such as 0 or 7, get a contact-support popup, and no collect
            // is attempted for that roll.
            if (!IsSpinResponseCorrect(starDiceBonusRollModel))
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Wrong SpinBonus response");
                await ShowServiceErrorPopup();
                Complete(Unit.Nothing);
                return;
            }
            
            Log.Info(LogCategory.Feature | LogCategory.Api, string.Format(AppResources.Popups_line_YourStarDiceResultIs, starDiceBonusRollModel.BaseWinAmount.ToCommaSeparatedStringWithFractional(), starDiceBonusRollModel.WinFaceMultiplier.ToCommaSeparatedStringWithFractional(), starDiceBonusRollModel.FullWinAmount.ToCommaSeparatedStringWithFractional()));
            // Subscribed before the scene is added and rolled, so a collect click at the end of
            // the animation reaches OnCollectClicked.
            _scene.CollectClicked += OnCollectClicked;
            
            WrapAndAddScene();
            
            // Created after wrapping because it is bound to the wrapper's SnapshotBackNode. From
            // here on CurrentViewContext returns it, so collect overlays and error popups appear
            // over the dice scene.
            _viewContext = _viewContextFactory(_snapshotBackWrapper.SnapshotBackNode, "StarDiceBonus");
            // The joker flag is derived from the face: WinFaceId 1 gives true and WinFaceId 4
            // gives false, while jokerMultiplier is passed either way.
            _scene.Init(
                starDiceBonusRollModel.WinFaceId,
                starDiceBonusRollModel.WinFaceMultiplier,
                jokerMultiplier,
                starDiceBonusRollModel.BaseWinAmount,
                starDiceBonusRollModel.FullWinAmount,
                starDiceBonusRollModel.WinFaceId == JokerIndex,
                _sharingAvailabilityProvider.IsSharingAvailable);

            // The promotion multiplier and the SlotoClub indication are applied to the scene
            // before RollDice starts the roll.
            if (_gameSession.Promotions.IsEnabled(GamePromotion.Lootbox_star_dice, false))
            {
                _scene.EnablePromotion(_gameSession.Promotions.GetSpecialBonusPromotionMultiplier());
            }

            if (IsBoostedBySlotoClub())
            {
                _scene.ShowSlotoClubIndication();
            }
            
            _scene.RollDice();
        }
        
        protected override void OnStop()
        {
            // _scene is null when assets were missing or creation failed, and then there is
            // nothing to unwrap or dispose.
            if (_scene != null)
            {
                UnwrapAndRemoveScene();

                Canvas.RemoveChild(_scene);
                _scene.Dispose();
            }

            // Disposes the scene context created in ShowDiceBonus; it stays null when no scene was
            // shown.
            _viewContext.DisposeIfNotNull();
        }

        protected override void OnDispose() { }

        private void WrapAndAddScene()
        {
            if (!_isSceneAdded)
            {
                // Wraps the controller's view and keeps the returned wrapper, so
                // UnwrapAndRemoveScene can undo exactly this wrap.
                _snapshotBackWrapper = ViewContext.View.WrapWithSnapshotBack();
                _snapshotBackWrapper.AddView(_scene);
                _isSceneAdded = true;
            }
        }

        private void UnwrapAndRemoveScene()
        {
            if (_isSceneAdded)
            {
                // The scene is removed from the wrapper before Unwrap, the reverse of the add
                // order in WrapAndAddScene.
                _snapshotBackWrapper.RemoveView(_scene);
                _snapshotBackWrapper.Unwrap();
                _isSceneAdded = false;
            }
        }

        private async Task RunWithoutRemoteResources(StarDiceBonusRollModel starDiceBonusRollModel)
        {
            // Used when the remote assets are not ready. A generic one-button popup shows the same
            // result text that ShowDiceBonus logs.
            GenericPopup popup = await UIFactory.CreateAndInitializeAsync<GenericPopup>(StopToken);

            if (!IsControllerAlive || popup == null)
            {
                return;
            }

            await this.CreateAndShowPopup(OverlayFactory, () => popup.WithOneButton(AppResources.Popups_btnName_Collect, AppResources.Booster_StarDiceFullName.ToUpper()).WithText(
                string.Format(AppResources.Popups_line_YourStarDiceResultIs, starDiceBonusRollModel.BaseWinAmount.ToCommaSeparatedStringWithFractional(), starDiceBonusRollModel.WinFaceMultiplier.ToCommaSeparatedStringWithFractional(), starDiceBonusRollModel.FullWinAmount.ToCommaSeparatedStringWithFractional())));

            // Collects only after the popup closes and only if the controller is still alive,
            // choosing the backend with the same migration flag check as OnCollectClicked.
            if (!IsControllerAlive)
            {
                return;
            }

            var collectedBalance = _featureProvider.IsFeatureIdEnabled(GameFeatureString.TimeBonusesApiMigration)
                ? (await CollectBonus())?.balance
                : (await CollectBonusLegacy())?.balance;

            // A failed collect yields null through the null-conditional access, and the balance is
            // then left unchanged.
            if (collectedBalance != null)
            {
                _balanceProvider.Balance.SetRealBalance(collectedBalance.Value);
            }
        }

        /// <summary>
        /// An event handler, hence async void. bonusValue and balance start at zero and are
        /// overwritten by whichever backend answered, and each failure ends the controller without
        /// touching the scene.
        /// </summary>
        private async void OnCollectClicked(bool isShare)
        {
            var bonusValue = 0d;
            var balance = 0d;
            
            if (_featureProvider.IsFeatureIdEnabled(GameFeatureString.TimeBonusesApiMigration))
            {
                var collectBonusResponse = await CollectBonus();
                if (!IsControllerAlive || collectBonusResponse == null)
                {
                    Complete(Unit.Nothing);
                    return;
                }

                bonusValue = collectBonusResponse.GetCoinRewardAmount();
                balance = collectBonusResponse.balance;
            }
            else
            {
                var collectBonusResponse = await CollectBonusLegacy();
                if (!IsControllerAlive || collectBonusResponse == null)
                {
                    Complete(Unit.Nothing);
                    return;
                }

                bonusValue = collectBonusResponse.bonusValue;
                balance = collectBonusResponse.balance;
            }
            
            // Takes the scene out of the snapshot-back wrapper and puts it on Canvas, so it stays
            // visible for the balance animation while the wrapper is undone. OnStop later removes
            // it from Canvas.
            UnwrapAndRemoveScene();
            Canvas.AddChild(_scene);

            // The new balance is stored together with bonusValue. The animator's RunUpdateBalance
            // callback then hands the same bonusValue to DecreaseDelta, along with the duration
            // the animator reports.
            _balanceProvider.Balance.SetRealBalanceSilent(balance, bonusValue);

            _scene.BalanceIndicationAnimator.RunUpdateBalance += duration => _balanceUpdater.DecreaseDelta(bonusValue, duration);
            await _scene.BalanceIndicationAnimator.ShowAnim();

            if (IsControllerAlive)
            {
                // Refreshes the user bonus service after the collect; this is skipped if the
                // controller stopped during the animation.
                await _bonusFrontend.Refresh();
            }
            
            if (isShare && IsControllerAlive)
            {
                var sharing = new StarDiceBonusSharing(bonusValue);
                // Sharing runs only when the player ticked share. It is started by name through
                // the command proxy and carries the collected amount.
                await _commandProxy.Execute("BRITEVEX.Sharing", "Share", new ShareParams(sharing, ViewContext, StopToken, RegistrationReminderTriggers.BuySuccess));
            }

            // Reached on success whether or not sharing ran.
            Complete(Unit.Nothing);
        }

        /// <summary>
        /// Collects on the migration path using the stored _bonusId. A lost connection is retried
        /// with a popup, an already-collected error shows AlreadyCollectedPopup, and other
        /// recoverable errors show ShowErrorPopup; callers treat a null result as failure.
        /// </summary>
        private async Task<CollectUserBonusResponse> CollectBonus()
        {
            using (OverlayFactory.Show(CurrentViewContext))
            {
                return await Exec.AsyncBlock(() => _bonusFrontend.Collect(_bonusId, BonusTypeId.StarDiceBonus, true))
                    .With(func => _executionStrategies.RetryIfNoInternetWithPopup(func, CurrentViewContext, null, StopToken))
                    .With(func => _executionStrategies.ExecuteOnException<ApiResponseException, CollectUserBonusResponse>(
                        func,
                        ShowAlreadyCollectedPopup,
                        ex => ServerErrorRegistry.IsBonusAlreadyCollectedError(ex.ErrorCode)))
                    .With(func => _executionStrategies.ExecuteOnRecoverableException(func, ShowErrorPopup))
                    .Build();
            }
        }
        
        private async Task<CollectStarDiceBonusResponse> CollectBonusLegacy()
        {
            using (OverlayFactory.Show(CurrentViewContext))
            {
                return await ExecuteWithStrategy(() => _starDiceBonusApi.CollectDiceBonus());
            }
        }
        
        /// <summary>
        /// Shared by the legacy spin and legacy collect calls, with the same layers as
        /// CollectBonus. Here an already-collected error is detected with
        /// IsStarDiceBonusAlreadyCollected, and default(TResponse) is passed to the no-internet
        /// retry, which is null for the response types used here.
        /// </summary>
        private Task<TResponse> ExecuteWithStrategy<TResponse>(Func<Task<TResponse>> responseFunc)
        {
            return Exec.AsyncBlock(responseFunc)
                .With(func => _executionStrategies.RetryIfNoInternetWithPopup(func, CurrentViewContext, default(TResponse), StopToken))
                .With(func => _executionStrategies.ExecuteOnException<ApiResponseException, TResponse>(
                    func,
                    ShowAlreadyCollectedPopup,
                    ex => ServerErrorRegistry.IsStarDiceBonusAlreadyCollected(ex.ErrorCode)))
                .With(func => _executionStrategies.ExecuteOnRecoverableException(func, ShowErrorPopup))
                .Build();
        }

        /// <summary>
        /// Inclusive range check: WinFaceId 6 passes and 7 fails.
        /// </summary>
        private bool IsSpinResponseCorrect(StarDiceBonusRollModel starDiceBonusRollModel) => 
            starDiceBonusRollModel.WinFaceId >= MinWinIndex && starDiceBonusRollModel.WinFaceId <= MaxWinIndex;

        /// <summary>
        /// Shown when the server reports the bonus already collected. It is skipped if the
        /// controller stopped while the popup was loading.
        /// </summary>
        private async Task ShowAlreadyCollectedPopup()
        {
            AlreadyCollectedPopup popup = await UIFactory.CreateAndInitializeAsync<AlreadyCollectedPopup>(StopToken);
            if (!IsControllerAlive || popup == null)
            {
                return;
            }

            await ShowPopup(() => popup.AsStarDiceBonus());
        }

        /// <summary>
        /// Used for recoverable API errors and shows a contact-support popup with star dice text.
        /// ShowServiceErrorPopup, used for an invalid roll, passes no text.
        /// </summary>
        private Task ShowErrorPopup()
        {
            return _commandFactory.Get<ContactSupportCommand>().Execute(this, new SF.Common.Utils.PopupTextDescriptor(AppResources.Popups_title_Sorry, AppResources.Popups_line_StarDiceIsExperiencing, AppResources.Popups_btnName_Ok));
        }

        private async Task ShowServiceErrorPopup()
        {
            await _commandFactory.Get<ContactSupportCommand>().Execute(this, null, CurrentViewContext);
        }
        
        private Task ShowPopup(Func<PopupV3<Unit>> popupFunc)
        {
            return this.CreateAndShowPopup(OverlayFactory, popupFunc, CurrentViewContext);
        }

        private bool IsBoostedBySlotoClub() => _gameSession.SlotoClubModelRepository.IsSpecialBonusBoostActive;
    }
}
