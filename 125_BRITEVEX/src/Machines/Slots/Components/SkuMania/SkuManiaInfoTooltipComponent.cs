/*
 * Shows a SkuMania info tooltip over the slot canvas, builds it from remote assets plus two
 * downloaded images, and reports through Task when the first configuration has been handled. When
 * activation is enabled, OnInitialize subscribes to event bus messages, adds a touch filter,
 * creates the image nodes and starts building the tooltip view without awaiting it. The first
 * configuration update downloads both images, then waits on _popupCompletionSource so they are
 * placed only after the view exists, whichever async path finishes first. Slot state changes, spin
 * requests, welcome popup messages and touches then pick the tooltip animation, each guarded by
 * IsTooltipExists, and disabling or disposing detaches the view and drops the subscriptions.
 */
namespace BRITEVEX.Machines.Slots.Components.SkuMania
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading.Tasks;
    using DynamicAssets.API;
    using Core;
    using Ext;
    using global::EventBus;
    using global::EventBus.Events.Data;
    using global::EventBus.Extensions;
    using global::EventBus.Serializable;
    using EventStreaming;
    using Fsm;
    using Infra;
    using Machines.Contracts;
    using Machines.Slots.Components.Tooltips.Implementations;
    using Monosyne;
    using Monosyne.Components;
    using Monosyne.Ext;
    using Networking;
    using Networking.Model;
    using RemoteResourcesExtensions.Assets;
    using ContentSystem.Scenes;
    using Scene.V3;
    using SF.Common.View;
    using SF.Common.UI.Controls.V3;
    using UI;
    using Utils;
    using XLog;
    using ContentSystem;
    using Nito.AsyncEx;

    public class SkuManiaInfoTooltipComponent : SlotComponentBase, ISkuManiaInitializeCompletionSource
    {
        #region Properties

        private const string InfoTooltipAssetsTag = "sku_mania_info_tooltip";
        private const string InfoTooltipWatermark = "icon_watermark";
        private const string InfoTooltipScreen = "info_tooltip_screen";

        /// <summary>
        /// Set when the welcome popup opens and cleared by whichever comes first, the popup closing
        /// or the next spin request, so only one of them plays its intro animation.
        /// </summary>
        private bool _openAfterIntro;
        private SkuManiaInfoTooltip _skuManiaInfoTooltip;
        private ImageStreamNode _infoTooltipWatermarkNode;
        private ImageStreamNode _infoTooltipScreenNode;
        private TooltipTouchEventFilter _eventFilter;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IEventBusService _eventBusService;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Resolves true once the tooltip view is created and on the canvas, and false if creation
        /// threw or returned null. It is set exactly once because CreateAndInitializeInfoTooltip
        /// runs once, from OnInitialize.
        /// </summary>
        private readonly TaskCompletionSource<bool> _popupCompletionSource = new TaskCompletionSource<bool>();
        /// <summary>
        /// Completed after the first configuration's download attempt, whether or not the images
        /// arrived. If no configuration message ever comes it stays pending, and
        /// SkuManiaInitializationComponent's timeout releases its waiter instead.
        /// </summary>
        private readonly TaskCompletionSource _initializeCompletionSource = new TaskCompletionSource();
        private readonly ISkuManiaActivation _skuManiaActivation;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IUIFactory _uiFactory;
        private readonly global::BRITEVEX.Analytics.SlotomaniaAnalytics _analytics;
        /// <summary>
        /// Only the first configuration update triggers downloads; later updates are ignored here.
        /// </summary>
        private bool _tooltipInitialized = false;
        /// <summary>
        /// True only when both images downloaded, and IsTooltipExists requires it, so the tooltip
        /// never animates with an empty holder.
        /// </summary>
        private bool _resourceLoaded = false;

        /// <summary>
        /// Cached from the last slot state change; ShowAfterIntro checks it because that handler
        /// has no state of its own.
        /// </summary>
        private bool _isRegular;

        #endregion

        #region Init

        public SkuManiaInfoTooltipComponent(
            ISkuManiaActivation skuManiaActivation,
            IRemoteAssetsHandler remoteAssetsHandler,
            IUIFactory uiFactory,
            IDynamicAssetsService dynamicAssetsService,
            IEventBusService eventBusService,
            global::BRITEVEX.Analytics.SlotomaniaAnalytics analytics)
        {
            _skuManiaActivation = skuManiaActivation;
            _remoteAssetsHandler = remoteAssetsHandler;
            _uiFactory = uiFactory;
            _dynamicAssetsService = dynamicAssetsService;
            _eventBusService = eventBusService;
            _analytics = analytics;
        }

        /// <summary>
        /// Awaited through ISkuManiaInitializeCompletionSource by SkuManiaInitializationComponent
        /// before the slot start continues.
        /// </summary>
        public Task Task => _initializeCompletionSource.Task;

        #endregion

        #region Lifecycle

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // When disabled, nothing is subscribed and _eventFilter stays null. OnStart and OnStop
            // repeat this check, so Unsubscribe never touches the null filter.
            if (_skuManiaActivation.IsEnabled)
            {
                _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SkuManiaConfigurationDto>("BRITEVEX.Machines.SkuMania", "SkuManiaConfigurationUpdated", OnConfigurationUpdated));
                _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines.SkuMania", "SkuManiaWelcomePopupClosed", OnWelcomeScreenHidden));
                _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines.SkuMania", "SkuManiaWelcomePopupOpened", OnWelcomePopupOpened));
                _eventFilter = new TooltipTouchEventFilter();
                Scenes.FeatureTopMost.EventFilters.Add(_eventFilter);

                CreateTooltipImageNodes();
                // Not awaited; its exceptions are caught inside, and its outcome reaches other
                // code only through _popupCompletionSource.
                CreateAndInitializeInfoTooltip();

                _skuManiaActivation.Disabled += DisableSkuMania;
            }
        }

        private void OnWelcomePopupOpened()
        {
            _openAfterIntro = true;

            // The flag is set even before the view exists; if it does exist, it is reset to its
            // default state while the popup covers it.
            if (IsTooltipExists)
                _skuManiaInfoTooltip.InfoTooltip_Default();
        }

        protected override void OnStart()
        {
            base.OnStart();

            if (_skuManiaActivation.IsEnabled)
            {
                // These hooks are removed again in OnStop or DisableSkuMania; the event bus
                // subscriptions stay until disable or dispose.
                GameEnvironment.SlotState.StateChanged += ChangeTooltipVisibility;
                StateMachine.BeginMakeRequest.Entering += OnBeginMakeRequest;
                _eventFilter.OnClick += ShowSmallInfoTooltipOnTouch;
            }
        }

        protected override void OnStop()
        {
            if (_skuManiaActivation.IsEnabled)
            {
                Unsubscribe();
            }

            base.OnStop();
        }

        /// <summary>
        /// Requires loaded images, a created view and that view still being a canvas child, so
        /// after RemoveInfoTooltip detaches it every show and hide call becomes a no-op.
        /// </summary>
        private bool IsTooltipExists => _resourceLoaded && _skuManiaInfoTooltip != null && Canvas.Children.Contains(_skuManiaInfoTooltip);

        private void DisableSkuMania()
        {
            Unsubscribe();
            Scenes.FeatureTopMost.EventFilters.Remove(_eventFilter);

            RemoveInfoTooltip();

            _subscriptions.DisposeAll();
            _subscriptions.Clear();
        }

        private void Unsubscribe()
        {
            GameEnvironment.SlotState.StateChanged -= ChangeTooltipVisibility;
            StateMachine.BeginMakeRequest.Entering -= OnBeginMakeRequest;
            _eventFilter.OnClick -= ShowSmallInfoTooltipOnTouch;
        }

        private void OnBeginMakeRequest()
        {
            // Runs before ShowSmallInfoTooltip, so an intro still pending from an open welcome
            // popup plays its small appearance on the first spin request.
            ShowAfterIntro();

            ShowSmallInfoTooltip();
        }

        private void ShowAfterIntro()
        {
            if (_openAfterIntro && _isRegular && IsTooltipExists)
                _skuManiaInfoTooltip.InfoTooltip_AppearSmall();
            // Cleared even when nothing played, making the intro a one-shot.
            _openAfterIntro = false;
        }

        #endregion

        #region LogicHandlers

        private void OnWelcomeScreenHidden()
        {
            // The big tooltip shows only if the popup-opened message came first; clearing the flag
            // keeps the next spin request from also playing the small intro.
            if (_openAfterIntro && IsTooltipExists)
                _skuManiaInfoTooltip.InfoTooltip_ShowBig();

            _openAfterIntro = false;
        }

        private void CreateTooltipImageNodes()
        {
            // Created up front so the downloads have targets to stream into whenever they finish.
            _infoTooltipWatermarkNode = new ImageStreamNode(GameViewContext.View.Game);
            _infoTooltipScreenNode = new ImageStreamNode(GameViewContext.View.Game);
        }

        private async Task CreateAndInitializeInfoTooltip()
        {
            try
            {
                _skuManiaInfoTooltip = await CreateInfoTooltip();
            }
            catch (Exception)
            {
                // A failed creation is swallowed and treated the same as a null result.
                _skuManiaInfoTooltip = null;
            }

            if (_skuManiaInfoTooltip != null)
            {
                Canvas.AddChild(_skuManiaInfoTooltip);
                _skuManiaInfoTooltip.Opened += LogInfoTooltipOpened;
            }
            // False here makes SetTooltipImages skip placement instead of touching a null view.
            _popupCompletionSource.SetResult(_skuManiaInfoTooltip != null);
        }

        /// <summary>
        /// async void: exceptions from the downloads or placement are not observed by the event bus
        /// caller.
        /// </summary>
        private async void OnConfigurationUpdated(SkuManiaConfigurationDto dto)
        {
            if (!_tooltipInitialized)
            {
                _tooltipInitialized = true;

                // Both downloads run concurrently, and each reports whether an image arrived.
                var results = await Task.WhenAll(DownloadInfoScreenImage(dto.AssetsId), DownloadWatermarkImage(dto.AssetsId));
                // Both are required; for example, results {true, false} leave _resourceLoaded
                // false and the tooltip hidden.
                _resourceLoaded = results.All(r => r);

                if (_resourceLoaded)
                {
                    await SetTooltipImages();
                }

                // Set even when loading failed, so initialization waiters are always released
                // after the first configuration.
                _initializeCompletionSource.SetResult();
            }
        }

        private async Task<bool> DownloadInfoScreenImage(string assetId)
        {
            var image = await _dynamicAssetsService.GetMediaAssetWithCache(assetId, InfoTooltipScreen);
            // During disposal the image is not attached, but the result still reports success
            // based only on the image.
            if (image != null && !DisposeToken.IsCancellationRequested)
            {
                _infoTooltipScreenNode.SetStream(image);
            }

            return image != null;
        }

        private async Task<bool> DownloadWatermarkImage(string assetId)
        {
            var image = await _dynamicAssetsService.GetMediaAssetWithCache(assetId, InfoTooltipWatermark);
            if (image != null && !DisposeToken.IsCancellationRequested)
            {
                _infoTooltipWatermarkNode.SetStream(image);
            }

            return image != null;
        }

        private async Task SetTooltipImages()
        {
            if (await _popupCompletionSource.Task)
            {
                _skuManiaInfoTooltip.PlaceWatermarkToHolder(_infoTooltipWatermarkNode);
                _skuManiaInfoTooltip.PlaceInfoScreenToHolder(_infoTooltipScreenNode);
            }
        }

        private void ShowSmallInfoTooltipOnTouch(Point p)
        {
            ShowSmallInfoTooltip();
        }

        private void ShowSmallInfoTooltip()
        {
            if (IsTooltipExists)
                _skuManiaInfoTooltip.ShowSmall();
        }

        protected override void OnDispose()
        {
            _skuManiaActivation.Disabled -= DisableSkuMania;
            RemoveInfoTooltip();

            _subscriptions.DisposeAll();
            if (_eventFilter != null)
                Scenes.FeatureTopMost.EventFilters.Remove(_eventFilter);

            _skuManiaInfoTooltip?.Dispose();
            base.OnDispose();
        }

        private void LogInfoTooltipOpened()
        {
            _analytics.LogEvent(new EventStreamEvent("SKU_MANIA_INFO_BUTTON_CLICKED_OPEN"));
        }

        private void ChangeTooltipVisibility(SlotState current, SlotState previous, SpinResponseEx response)
        {
            // SlotState is tested as flags, so any state that includes the Regular bit counts as
            // regular.
            _isRegular = (current & SlotState.Regular) != 0;
            if (_isRegular)
            {
                AppearInfoTooltip();
            }
            else
            {
                HideInfoTooltip();
            }
        }

        private void HideInfoTooltip()
        {
            if (IsTooltipExists)
                _skuManiaInfoTooltip.HideSmall();
        }

        private void AppearInfoTooltip()
        {
            if (IsTooltipExists)
                _skuManiaInfoTooltip.InfoTooltip_AppearSmall();
        }

        private void RemoveInfoTooltip()
        {
            // Skipped when the view was never created or is no longer on the canvas.
            if (_skuManiaInfoTooltip != null && Canvas.Children.Contains(_skuManiaInfoTooltip))
            {
                _skuManiaInfoTooltip.Opened -= LogInfoTooltipOpened;
                // Resets the animation state before the view is detached from the canvas.
                _skuManiaInfoTooltip.InfoTooltip_Default();
                Canvas.RemoveChild(_skuManiaInfoTooltip, ComponentRemoveMode.DetachView);
            }
        }

        private async Task<SkuManiaInfoTooltip> CreateInfoTooltip()
        {
            // Returns null when the asset request fails or disposal starts during the wait,
            // leaving the tooltip unset.
            if (!await _remoteAssetsHandler.RequestAndWait(InfoTooltipAssetsTag, DisposeToken) ||
                DisposeToken.IsCancellationRequested)
            {
                return Task.FromResult<SkuManiaInfoTooltip>(null).Result;
            }

            var dialog = await _uiFactory.CreateAndInitializeAsync<SkuManiaInfoTooltip>(DisposeToken);

            return dialog;
        }

        #endregion
    }
}
