/*
 * Shows a progress-bar tooltip on the popups scene, but only while the feature's activation is
 * enabled. On initialization it loads the tooltip assets, builds the tooltip, puts a watermark
 * image node into it and adds it to the scene, then completes the Task that other components can
 * await. Event-bus messages drive it from there. A configuration update loads the watermark image,
 * and a probability update is either stored as the starting values or shown at once. The
 * welcome-popup-closed message shows the stored starting values a single time. State-machine hooks
 * hide the tooltip when a request begins, and any idle exit or request ends the window in which
 * those stored values may appear.
 */
#region Using
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using Monosyne;
using Monosyne.Events;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Nito.AsyncEx;
using RemoteResources;
using SF.Common.UI.Controls.V3;
using SF.Common.View;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Machines.Contracts;
using BRITEVEX.Machines.Slots.Components.SkuMania.UI;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
#endregion

namespace BRITEVEX.Machines.Slots.Components.SkuMania
{
    public class SkuManiaTooltipComponent : SlotComponentBase, ISkuManiaInitializeCompletionSource
    {
        #region Fields
        /// <summary>
        /// Tag given to the remote assets handler; CreateTooltip waits for it before it constructs
        /// the tooltip UI.
        /// </summary>
        private const string TooltipAssetsTag = "sku_mania_tooltip";
        private readonly XLog.Logger _log = XLog.LogManager.Default.GetLogger("SkuManiaTooltipComponent");
        /// <summary>
        /// Event-bus subscriptions made in OnInitialize; they are disposed when activation is
        /// disabled and again in OnDispose.
        /// </summary>
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Completed once CreateAndInitializeTooltip finishes, whether or not a tooltip was
        /// created, so anyone awaiting Task is not left waiting on a failure.
        /// </summary>
        private readonly TaskCompletionSource _initializeCompletionSource = new TaskCompletionSource();
        private readonly IEventBusService _eventBusService;
        /// <summary>
        /// Null until CreateTooltip returns, and it stays null if the asset request fails or the
        /// component was disposed; the methods that use it check for null first.
        /// </summary>
        private SkuManiaTooltip _skuManiaTooltip;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IUIFactory _uiFactory;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        /// <summary>
        /// Created before the tooltip exists, so a configuration update can set its stream whether
        /// it arrives before or after the node is placed in the tooltip.
        /// </summary>
        private ImageStreamNode _watermarkImageNode;
        private ContainerNode _tooltipHolder;
        /// <summary>
        /// Last probability update flagged UpdatedByConfiguration; it is applied only by
        /// OnWelcomeScreenHidden while _openAfterIntro is still true.
        /// </summary>
        private SkuManiaUpdateIconProbabilityDto _startConfiguration;
        // _openAfterIntro is set to true for cases when tooltip is updated before sending RequestOutcome
        // for example before the first spin
        private bool _openAfterIntro = true;
        private readonly ISkuManiaActivation _skuManiaActivation;
        #endregion
        /// <summary>
        /// Media key looked up together with the configuration's AssetsId to fetch the watermark
        /// image.
        /// </summary>
        public string WatermarkImageKey = "icon_watermark";

        #region Constructors
        public SkuManiaTooltipComponent(IEventBusService eventBusService, IRemoteAssetsHandler remoteAssetsHandler, IUIFactory uiFactory, IDynamicAssetsService dynamicAssetsService, ISkuManiaActivation skuManiaActivation)
        {
            _eventBusService = eventBusService;
            _remoteAssetsHandler = remoteAssetsHandler;
            _uiFactory = uiFactory;
            _dynamicAssetsService = dynamicAssetsService;
            _skuManiaActivation = skuManiaActivation;
        }
        #endregion
        #region Properties
        /// <summary>
        /// Completes when tooltip creation has finished or failed.
        /// </summary>
        public Task Task => _initializeCompletionSource.Task;
        #endregion

        #region Base
        protected override void OnInitialize()
        {
            base.OnInitialize();
            // While inactive nothing is created or subscribed; OnStart and OnStop make the same
            // check.
            if (!_skuManiaActivation.IsEnabled) return;
            _watermarkImageNode = new ImageStreamNode(GameViewContext.View.Game);
            _tooltipHolder = Scenes.PopupsScene;
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SkuManiaUpdateIconProbabilityDto>("BRITEVEX.Machines.SkuMania", "SkuManiaUpdateIconProbability", OnProbabilityChanged));
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SkuManiaConfigurationDto>("BRITEVEX.Machines.SkuMania", "SkuManiaConfigurationUpdated", OnConfigurationUpdated));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines.SkuMania", "SkuManiaWelcomePopupClosed", OnWelcomeScreenHidden));
            // Not awaited: OnInitialize returns while assets are still loading, and the Task
            // property reports when creation is done.
            CreateAndInitializeTooltip();   
            _skuManiaActivation.Disabled += DisableSkuMania;
        }

        /// <summary>
        /// Detaches the state-machine handlers, takes the tooltip off the scene and ends the bus
        /// subscriptions so no further updates reach it; the tooltip object itself is disposed only
        /// in OnDispose.
        /// </summary>
        private void DisableSkuMania()
        {
            Unsubscribe();
            RemoveTooltip();
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        private void OnWelcomeScreenHidden()
        {
            // Only the first close counts, and only before play starts; once an idle exit or a
            // request clears the flag, the stored start values are never shown.
            if (!_openAfterIntro) return;
            _openAfterIntro = false;
            // The flag is already cleared here, so if no configuration update came or the tooltip
            // failed to build, the start values will not be shown later.
            if (_startConfiguration == null || _skuManiaTooltip == null) return;
            SetProgress(_startConfiguration);
            _skuManiaTooltip.SKUprogressBar_Show();
        }

        private async void OnConfigurationUpdated(SkuManiaConfigurationDto configurationDto)
        {
            var stream = await _dynamicAssetsService.GetMediaAssetWithCache(configurationDto.AssetsId, WatermarkImageKey);
            if (stream == null)
            {
                _log.Error($"Asset by id {configurationDto.AssetsId} and key {WatermarkImageKey} is not available!");
                return;
            }
            // The component may have been disposed during the await, so the node is left untouched
            // in that case.
            if (DisposeToken.IsCancellationRequested)
                return;
            _watermarkImageNode.SetStream(stream);
        }


        protected override void OnStart() {
            base.OnStart();
            if (!_skuManiaActivation.IsEnabled) return;
            // Both the first exit from idle and the start of a request end the intro window; the
            // idle handler removes itself after its first call.
            StateMachine.Idle.Exited += OnIdleExit;
            StateMachine.BeginMakeRequest.Entering += OnBeginMakeRequest;
        }

        protected override void OnStop()
        {
            // Matches OnStart, which attaches the handlers only when activation is enabled.
            if (_skuManiaActivation.IsEnabled) Unsubscribe();
            base.OnStop();
        }

        private void Unsubscribe()
        {
            StateMachine.Idle.Exited -= OnIdleExit;
            StateMachine.BeginMakeRequest.Entering -= OnBeginMakeRequest;
        }

        protected override void OnDispose()
        {
            _skuManiaActivation.Disabled -= DisableSkuMania;
            // Taken off the scene before disposal; RemoveTooltip does nothing if DisableSkuMania
            // already removed it.
            RemoveTooltip();
            _skuManiaTooltip.DisposeIfNotNull();
            _subscriptions.DisposeAll();
            base.OnDispose();
        }
        #endregion
        private void OnBeginMakeRequest()
        {
            // A request has begun, so a later welcome-popup close will not show the start values.
            _openAfterIntro = false;
            HideTooltipOnSpin();
        }
        private void HideTooltipOnSpin()
        {
            // Visible follows the tooltip's state-machine events, so hide is posted only while a
            // non-default state is showing.
            if (_skuManiaTooltip != null && _skuManiaTooltip.Visible)
            {
                _skuManiaTooltip.SKUprogressBar_Hide();
            }
        }
        private async Task CreateAndInitializeTooltip()
        {
            _skuManiaTooltip = await CreateTooltip();
            // Activation is checked again because it may have been disabled during the await; in
            // that case the tooltip is created but never put on the scene.
            if (_skuManiaTooltip != null && _skuManiaActivation.IsEnabled)
            {
                _skuManiaTooltip.AddWatermarkImage(_watermarkImageNode);
                _tooltipHolder.AddChild(_skuManiaTooltip);
            }
            // Reached on every path, including a null tooltip.
            _initializeCompletionSource.SetResult();
        }

        private void OnProbabilityChanged(SkuManiaUpdateIconProbabilityDto dto)
        {
            // Configuration-driven updates are held back until the welcome popup closes; all other
            // updates are shown at once.
            if (dto.UpdatedByConfiguration)
            {
                _startConfiguration = dto;
                return;
            }
            ShowTooltip(dto);
        }
        private void ShowTooltip(SkuManiaUpdateIconProbabilityDto dto)
        {
            if (_skuManiaTooltip == null) return;
            // When already visible, posting "default" turns Visible off and "idle" turns it back
            // on, instead of posting "show"; the new values are animated in both branches.
            if (_skuManiaTooltip.Visible)
            {
                _skuManiaTooltip.SKUprogressBar_Default();
                _skuManiaTooltip.SKUprogressBar_Idle();
            }
            else
            {
                _skuManiaTooltip.SKUprogressBar_Show();
            }
            SetProgress(dto);
        }
        private void SetProgress(SkuManiaUpdateIconProbabilityDto dto)
        {
            // The tooltip animates from its current value to CurrentProgressBetValue within the
            // new min and max.
            _skuManiaTooltip.SetValuesForProgressBar(dto.MinProgressBetValue, dto.CurrentProgressBetValue, dto.MaxProgressBetValue);
        }

        private void RemoveTooltip()
        {
            // The Contains check makes a second call do nothing, for example DisableSkuMania
            // followed by OnDispose.
            if (_skuManiaTooltip != null && _tooltipHolder.Children.Contains(_skuManiaTooltip))
                _tooltipHolder.RemoveChild(_skuManiaTooltip);
        }
        private async Task<SkuManiaTooltip> CreateTooltip()
        {
            // Yields null when the asset request reports failure or disposal was requested, and no
            // UI is created.
            if (!await _remoteAssetsHandler.RequestAndWait(TooltipAssetsTag, DisposeToken) || DisposeToken.IsCancellationRequested)
                return await Task.FromResult<SkuManiaTooltip>(null);
            return await _uiFactory.CreateAndInitializeAsync<SkuManiaTooltip>(DisposeToken);
        }

        private void OnIdleExit()
        {
            // One-shot: the handler detaches itself on the first idle exit.
            StateMachine.Idle.Exited -= OnIdleExit;
            _openAfterIntro = false;
        }
    }
}
