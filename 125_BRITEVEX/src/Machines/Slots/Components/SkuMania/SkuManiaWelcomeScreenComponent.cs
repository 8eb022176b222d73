/*
 * Offers a welcome popup on the machine's init-to-idle transition, but only while the feature's
 * activation is enabled. OnInitialize subscribes to configuration updates, creates two image nodes
 * and starts building the popup. It also starts WaitInitializeCompleted, which joins the
 * popup-creation result and the image-download result, records whether both succeeded and
 * completes the public Task. When InitToIdle fires, the component awaits that Task. It then either
 * fills the popup with the downloaded images and shows it, or goes straight to completion.
 * Completion is reached by the popup's Closed event, by hiding the popup when a request starts or
 * activation is disabled, or by failed setup. It publishes messages that bring back the left side
 * panel and tell listeners the welcome popup is closed.
 */
using EventBus;
using EventBus.Extensions;
using EventBus.Serializable;
using Monosyne;
using Monosyne.Events;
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

namespace BRITEVEX.Machines.Slots.Components.SkuMania
{
    public class SkuManiaWelcomeScreenComponent : SlotComponentBase, ISkuManiaInitializeCompletionSource
    {
        #region Constants
        /// <summary>
        /// Tag requested from the remote assets handler before the popup UI is created.
        /// </summary>
        private const string WelcomePopupAssetsTag = "sku_mania_welcome_popup";
        /// <summary>
        /// Media keys for the two images fetched with the configuration's AssetsId.
        /// </summary>
        private const string WelcomeScreenBackground = "welcome_screen_background";
        private const string WelcomeScreenText = "welcome_screen_text";
        #endregion

        #region Fields
        private SkuManiaWelcomePopup _skuManiaWelcomePopup;
        private ImageStreamNode _welcomePopupNodeBackground;
        private ImageStreamNode _welcomePopupNodeText;
        private ContainerNode _popupScene;
        private readonly IRemoteAssetsHandler _remoteAssetsHandler;
        private readonly IUIFactory _uiFactory;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly IEventBusService _eventBusService;
        private readonly ISkuManiaActivation _skuManiaActivation;
        /// <summary>
        /// True only when the popup was created and both images were found; WaitInitializeCompleted
        /// sets it once.
        /// </summary>
        private bool _initializationSuccess;
        /// <summary>
        /// Lets only the first configuration message start downloads, because
        /// _assetServiceCompletionSource can be completed only once.
        /// </summary>
        private bool _popupInitialized;
        private readonly List<IDisposable> _subscriptions = new List<IDisposable>();
        /// <summary>
        /// Result of the two image downloads; it stays pending until a configuration message
        /// arrives, and the public Task and the popup wait on it.
        /// </summary>
        private readonly TaskCompletionSource<bool> _assetServiceCompletionSource = new TaskCompletionSource<bool>();
        /// <summary>
        /// True when the popup was created, false when its assets or construction failed.
        /// </summary>
        private readonly TaskCompletionSource<bool> _popupCompletionSource = new TaskCompletionSource<bool>();
        private readonly TaskCompletionSource _initializeCompletionSource = new TaskCompletionSource();
        #endregion

        #region Constructors
        public SkuManiaWelcomeScreenComponent(IRemoteAssetsHandler remoteAssetsHandler, 
                                              IUIFactory uiFactory, 
                                              IDynamicAssetsService dynamicAssetsService, 
                                              IEventBusService eventBusService,
                                              ISkuManiaActivation skuManiaActivation)
        {
            _remoteAssetsHandler = remoteAssetsHandler;
            _uiFactory = uiFactory;
            _dynamicAssetsService = dynamicAssetsService;
            _eventBusService = eventBusService;
            _skuManiaActivation = skuManiaActivation;
        } 
        #endregion
        #region Properties
        public Task Task => _initializeCompletionSource.Task;
        #endregion

        #region Base
        protected override void OnInitialize()
        {
            base.OnInitialize();
            if (!_skuManiaActivation.IsEnabled) return;
            _subscriptions.Add(_eventBusService.SubscribeDeserializableData<SkuManiaConfigurationDto>("BRITEVEX.Machines.SkuMania", "SkuManiaConfigurationUpdated", OnConfigurationUpdated));
            _popupScene = Scenes.PopupsScene;
            CreatePopupImageNodes();
            CreateAndInitializeWelcomePopup();
            // Not awaited; it completes the public Task in the background once both results are
            // in.
            WaitInitializeCompleted();
            _skuManiaActivation.Disabled += DisableSkuMania;
        }

        private void DisableSkuMania()
        {
            // Detaches itself first, so a repeated Disabled event does not run this again.
            _skuManiaActivation.Disabled -= DisableSkuMania;
            Unsubscribe();
            _subscriptions.DisposeAll();
            _subscriptions.Clear();
            // Hides and disposes the popup only if it is present on the scene; otherwise nothing
            // happens.
            HideWelcomePopup();
        }

        private async Task WaitInitializeCompleted()
        {
            // For example, a created popup with a missing text image gives [true, false], so
            // _initializationSuccess is false and ShowWelcomeScreenPopup only publishes the
            // completion messages.
            var results = await Task.WhenAll(_popupCompletionSource.Task, _assetServiceCompletionSource.Task);
            _initializationSuccess = results.All(r => r);
            _initializeCompletionSource.SetResult();
        }

        protected override void OnDispose()
        {
            _skuManiaActivation.Disabled -= DisableSkuMania;
            // The popup may already have been removed by a close or a hide, so it is checked
            // before removal.
            if (_skuManiaWelcomePopup != null && _popupScene != null && _popupScene.Children.Contains(_skuManiaWelcomePopup))
                _popupScene.RemoveChild(_skuManiaWelcomePopup);
            _skuManiaWelcomePopup?.Dispose();
            _subscriptions.DisposeAll();
            base.OnDispose();
        }


        protected override void OnStart()
        {
            base.OnStart();
            if (!_skuManiaActivation.IsEnabled) return;
            // Hides the left side panel at start; NotifyWelcomePopupCompleted shows it again.
            _eventBusService.PublishSimple("BRITEVEX.Machines:LeftSidePanel", "LeftPanelHideAllPanel");
            StateMachine.InitToIdle.Triggered += ShowWelcomeScreenPopup;
            // Starting a request closes the popup if it is still open.
            StateMachine.BeginMakeRequest.Entering += HideWelcomePopup;
        }

        protected override void OnStop()
        {
            if (_skuManiaActivation.IsEnabled) Unsubscribe();
            base.OnStop();
        }

        private void Unsubscribe()
        {
            StateMachine.InitToIdle.Triggered -= ShowWelcomeScreenPopup;
            StateMachine.BeginMakeRequest.Entering -= HideWelcomePopup;
        }

        #endregion

        /// <summary>
        /// False once a close or hide has taken the popup off the scene, or when setup failed.
        /// </summary>
        private bool IsPopupExists => _initializationSuccess && _skuManiaWelcomePopup != null && _popupScene.Children.Contains(_skuManiaWelcomePopup);
        private void CreatePopupImageNodes()
        {
            _welcomePopupNodeBackground = new ImageStreamNode(GameViewContext.View.Game);
            _welcomePopupNodeText = new ImageStreamNode(GameViewContext.View.Game);
        }

        private async Task CreateAndInitializeWelcomePopup()
        {
            _skuManiaWelcomePopup = await CreateWelcomePopup();
            if (_skuManiaWelcomePopup != null)
            {
                _skuManiaWelcomePopup.Closed += OnWelcomePopupClosed;
                _skuManiaWelcomePopup.SubscribeCloseButton();
                _popupScene.AddChild(_skuManiaWelcomePopup);
            }
            // Reports false instead of leaving the task pending, so WaitInitializeCompleted still
            // finishes when creation fails.
            _popupCompletionSource.SetResult(_skuManiaWelcomePopup != null);
        }
        private async void OnConfigurationUpdated(SkuManiaConfigurationDto dto)
        {
            if (_popupInitialized) return;
            _popupInitialized = true;

            // Both downloads run at the same time; the result is true only if both streams were
            // found.
            var result = await Task.WhenAll(DownloadBackgroundImage(dto.AssetsId), DownloadTextImage(dto.AssetsId));
            _assetServiceCompletionSource.SetResult(result.All(r => r));
        }
        private async Task<bool> DownloadBackgroundImage(string assetId)
        {
            var stream = await _dynamicAssetsService.GetMediaAssetWithCache(assetId, WelcomeScreenBackground);
            // The stream is applied only if the component was not disposed during the await, but
            // the return value reflects only whether the stream exists.
            if (stream != null && !DisposeToken.IsCancellationRequested)
                _welcomePopupNodeBackground.SetStream(stream);
            return stream != null;
        }
        private async Task<bool> DownloadTextImage(string assetId)
        {
            var stream = await _dynamicAssetsService.GetMediaAssetWithCache(assetId,WelcomeScreenText);
            if (stream != null && !DisposeToken.IsCancellationRequested)
                _welcomePopupNodeText.SetStream(stream);
            return stream != null;
        }

        private async void ShowWelcomeScreenPopup(Event obj)
        {
            // Waits for popup creation and for the first configuration message; until both arrive,
            // neither the popup nor the completion messages appear.
            await _initializeCompletionSource.Task;
            if (_initializationSuccess)
            {
                SetPopupImages();
                ShowWelcomePopup();
            }
            else
            {
                // Completion is still published on failure, so the left panel returns and the
                // tooltip component's close handling runs.
                NotifyWelcomePopupCompleted();
            }
        }
        private void SetPopupImages()
        {
            _skuManiaWelcomePopup.PlaceToBackgroundHolder(_welcomePopupNodeBackground);
            _skuManiaWelcomePopup.PlaceToTextHolder(_welcomePopupNodeText);
        }
        private void ShowWelcomePopup()
        {
            _eventBusService.PublishSimple("BRITEVEX.Machines.SkuMania", "SkuManiaWelcomePopupOpened");
            _skuManiaWelcomePopup.PopUp_Show();
        }

        private async void HideWelcomePopup()
        {
            if (IsPopupExists)
            {
                // After the hide finishes, the popup is unhooked, removed and disposed, and then
                // completion is published.
                await _skuManiaWelcomePopup.Hide();
                _skuManiaWelcomePopup.Closed -= OnWelcomePopupClosed;
                _popupScene.RemoveChild(_skuManiaWelcomePopup);
                _skuManiaWelcomePopup.Dispose();
                NotifyWelcomePopupCompleted();
                // Detaches itself, so later requests do not try to hide it again.
                StateMachine.BeginMakeRequest.Entering -= HideWelcomePopup;
            }
        }
        private async Task<SkuManiaWelcomePopup> CreateWelcomePopup()
        {
            // Yields null when the asset request fails or disposal was requested.
            if (!await _remoteAssetsHandler.RequestAndWait(WelcomePopupAssetsTag, DisposeToken) || DisposeToken.IsCancellationRequested)
                return await Task.FromResult<SkuManiaWelcomePopup>(null);
            return await _uiFactory.CreateAndInitializeAsync<SkuManiaWelcomePopup>(DisposeToken);
        }
        private void OnWelcomePopupClosed()
        {
            // Completion is published before the popup is unhooked, removed and disposed.
            NotifyWelcomePopupCompleted();
            _skuManiaWelcomePopup.Closed -= OnWelcomePopupClosed;
            _popupScene.RemoveChild(_skuManiaWelcomePopup);
            _skuManiaWelcomePopup?.Dispose();
        }

        private void NotifyWelcomePopupCompleted()
        {
            // Restores the panel hidden in OnStart; the second message is the one
            // SkuManiaTooltipComponent listens for to show its starting values.
            _eventBusService.PublishSimple("BRITEVEX.Machines:LeftSidePanel", "LeftPanelShowPanel");
            _eventBusService.PublishSimple("BRITEVEX.Machines.SkuMania", "SkuManiaWelcomePopupClosed");
        }
    }
}
