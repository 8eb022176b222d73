/*
 * Runs the Level Rush progress popup as one controller lifetime, and every return path out of
 * OnStart ends with Complete(Unit.Nothing). The model arrives through SetModel. OnStart then
 * prepares (assets and popup creation), customizes (SKU rewards, tutorial check, popup builder),
 * wires the two info buttons and awaits the popup until it closes. After each await
 * IsControllerAlive is checked, because the stop token can end the controller at any point, and a
 * failed or stopped stage completes without showing. OnStop detaches the button handlers, and
 * OnDispose releases the popup and the stop-token registration.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Model;
using SF.Common.UI;
using SF.Common.View;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.LevelRush.API.Model;
using BRITEVEX.LevelRush.Command;
using BRITEVEX.LevelRush.View;
using BRITEVEX.Pachinko.API.Model;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Tutorial.Api.EventBus;
using XLog;

#endregion

namespace BRITEVEX.LevelRush.Controller
{
    public class LevelRushInfoPopupController : ControllerWithResultBase
    {
        private const string LevelRushAssetTag = "level_rush";
        
        private const string TutorialType = "LevelRushPopup";

        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(LevelRushInfoPopupController));

        /// <summary>
        /// Only the hero game SKU is requested, so the displayed reward comes from that SKU's
        /// finish reward if the model contains one.
        /// </summary>
        private static readonly List<SkuId> RequiredSkus = new List<SkuId>
        {
            SkuId.HeroGame
        };
        
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly ICommandFactory _commandFactory;
        private readonly SlotomaniaAnalytics _slotomaniaAnalytics;
        private readonly IOverlayFactory _overlayFactory;
        private readonly IUIFactory _uiFactory;
        private readonly GenericCommandProxy _genericCommandProxy;

        /// <summary>
        /// Holds the StopToken callback registered in TryPreparePopup. It is released in OnDispose.
        /// </summary>
        private CancellationTokenRegistration _ctr;

        private LevelRushModel _model;
        private LevelRushPopup _popup;

        public LevelRushInfoPopupController(
            IRemoteAssetsHandler assetsHandler,
            ICommandFactory commandFactory,
            SlotomaniaAnalytics slotomaniaAnalytics,
            IOverlayFactory overlayFactory,
            IUIFactory uiFactory,
            GenericCommandProxy genericCommandProxy)
        {
            _assetsHandler = assetsHandler;
            _commandFactory = commandFactory;
            _slotomaniaAnalytics = slotomaniaAnalytics;
            _overlayFactory = overlayFactory;
            _uiFactory = uiFactory;
            _genericCommandProxy = genericCommandProxy;
            
            // Starts as the Empty model. TryPreparePopup rejects Empty, so a controller started
            // without SetModel completes without showing anything.
            _model = LevelRushModel.Empty;
        }
        
        public void SetModel(LevelRushModel model)
        {
            _model = model;
        }
        
        #region Controller overrides
        
        protected override void OnInitialize()
        {
        }

        /// <summary>
        /// Awaiting inside a void override: the controller's outcome is reported through Complete,
        /// not through a returned task.
        /// </summary>
        protected override async void OnStart()
        {
            var isPreparePopupSuccess = await TryPreparePopup();
            if (!isPreparePopupSuccess || !IsControllerAlive)
            {
                Log.Info($"Popup is prepared == {isPreparePopupSuccess}, IsControllerAlive == {IsControllerAlive}");
                Complete(Unit.Nothing);
                return;
            }

            var isCustomizePopupSuccess = await TryCustomizePopup();
            if (!isCustomizePopupSuccess || !IsControllerAlive)
            {
                Log.Info($"Popup is customized == {isCustomizePopupSuccess}, IsControllerAlive == {IsControllerAlive}");
                Complete(Unit.Nothing);
                return;
            }

            // Handlers are attached only after the popup is fully built and customized. OnStop
            // detaches them.
            _popup.InfoButtonClicked += OnInfoButtonClicked;
            _popup.HeatInfoButtonClicked += OnHeatInfoButtonClicked;
            
            _slotomaniaAnalytics.LogEvent(ES.LevelRushProgressPopupImpressionSuccessEvent(_model.ChallengeId));
            
            // Waits until the popup is closed or the controller stops.
            await this.ShowPopup(_popup);
            
            Complete(Unit.Nothing);
        }

        protected override void OnStop()
        {
            // _popup is null when preparation stopped before creation, so there is nothing to
            // detach.
            if (_popup != null)
            {
                _popup.InfoButtonClicked -= OnInfoButtonClicked;
                _popup.HeatInfoButtonClicked -= OnHeatInfoButtonClicked;
            }
        }

        protected override void OnDispose()
        {
            // The popup belongs to this controller and is released here. It can still be null if
            // preparation never reached creation.
            _popup.DisposeIfNotNull();
            _ctr.DisposeIfNotNull();
        }

        #endregion
        
        private async Task<bool> TryPreparePopup()
        {
            if (_model == LevelRushModel.Empty)
            {
                return false;
            }

            // Logs the progress-popup impression-fail event with "0" whenever the stop token is
            // cancelled. The lambda reads _model at that moment, so the challenge id is taken at
            // cancellation time.
            _ctr = StopToken.Register(
                () => { _slotomaniaAnalytics.LogEvent(ES.LevelRushProgressPopupImpressionFailEvent("0", _model.ChallengeId))  ; }
                );
            
            // Starts the request for the tag's resources. PrepareLevelRushAssets then waits on the
            // same tag.
            _assetsHandler.RequestResources(LevelRushAssetTag);
            
            if (!await PrepareLevelRushAssets() || !IsControllerAlive)
            {
                return false;
            }

            // Creation takes the stop token. A null popup or a stopped controller makes
            // preparation fail.
            _popup = await _uiFactory.CreateAndInitializeAsync<LevelRushPopup>(StopToken);
            
            if (_popup == null || !IsControllerAlive)
            {
                Log.Info($"Popup is null == {_popup == null}, IsControllerAlive == {IsControllerAlive}");
                return false;
            }

            return true;
        }

        private async Task<bool> TryCustomizePopup()
        {
            // The popup itself is passed as the IPachinkoTextProvider the reward command uses for
            // its texts.
            var totalRewards = await _commandFactory
                .Get<LevelRushGetSkuRewardsCommand>()
                .GetSkuRewards(_model.GetFinishRewards(), RequiredSkus, StopToken, _popup);

            if (!IsControllerAlive)
            {
                return false;
            }

            // Runs after the rewards and before the builder, because the builder needs the
            // tutorial flag.
            var isTutorialAvailable = await IsTutorialAvailable();

            if (!IsControllerAlive)
            {
                Log.Info("Controller stopped.");
                return false;
            }

            var isCustomized = await _commandFactory
                .Get<LevelRushInfoPopupBuilder>()
                .CustomizeLevelRushPopup(_popup, StopToken, totalRewards, _model, 
                    isTutorialAvailable);

            if (!isCustomized || !IsControllerAlive)
            {
                Log.Info($"Popup is customized == {isCustomized}, IsControllerAlive == {IsControllerAlive}");
                return false;
            }

            return true;
        }

        private async Task<bool> IsTutorialAvailable()
        {
            // The tutorial is processed and true is returned only when a "LevelRushPopup" tutorial
            // exists and the controller is still alive. Otherwise the result is false and the
            // proxy is called only once.
            if (await _genericCommandProxy.Execute<bool, string>(
                    "BRITEVEX.Tutorial",
                    "HasTutorial",
                    TutorialType) && IsControllerAlive)
            {
                // Processing is awaited, so popup customization waits until the tutorial command
                // completes.
                await _genericCommandProxy.Execute<ProcessTutorialParams>(
                    "BRITEVEX.Tutorial",
                    "ProccedTutorial",
                    new ProcessTutorialParams(TutorialType, StopToken));
                return true;
            }

            return false;
        }

        private async Task<bool> PrepareLevelRushAssets()
        {
            if (!await _assetsHandler.RequestAndWait(
                LevelRushAssetTag,
                StopToken,
                ViewContext,
                _overlayFactory,
                _assetsHandler.DefaultDownloadTimeout))
            {
                // Cancellation is already logged with "0" by the registration in TryPreparePopup,
                // so "1" is logged only for a download that failed without cancellation.
                if (!StopToken.IsCancellationRequested)
                {
                    _slotomaniaAnalytics.LogEvent(ES.LevelRushProgressPopupImpressionFailEvent("1", _model.ChallengeId));
                }
                Log.Info("Resources by tag level_rush were not loaded.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// After the info video command completes, the popup's info button is re-enabled, but only
        /// if the controller is still alive.
        /// </summary>
        private async void OnInfoButtonClicked()
        {
            Log.Info("Level Rush handle info button clicked.");
            await _commandFactory.Get<LevelRushShowInfoVideoCommand>().ShowVideoPopup(StopToken, ViewContext);

            if (IsControllerAlive)
            {
                _popup.EnableInfoBtn();
            }
        }

        /// <summary>
        /// After the heat tutorial command completes, this handler calls the same EnableInfoBtn as
        /// the info handler, again only while the controller is alive.
        /// </summary>
        private async void OnHeatInfoButtonClicked()
        {
            Log.Info("Level Rush handle heat info button clicked.");
            await _genericCommandProxy.Execute<ShowPachinkoHeatTutorialPrams>(
                "PachinkoTopic",
                "PachinkoShowHeatTutorial",
                new ShowPachinkoHeatTutorialPrams(ViewContext, StopToken));

            if (IsControllerAlive)
            {
                _popup.EnableInfoBtn();
            }
        }
    }
}
