/*
 * Shows an emoji picker panel when a social room opens or a slot becomes ready, and tears it down
 * when either one closes. The event bus subscriptions made in OnInitialize call
 * ShowEmojiRoomButton, which closes any current panel and starts a new cancellation source. It
 * then loads the asset bundle, creates the view and presenter inside the holder for the owner,
 * builds scroll items from the configured emoji asset ids and passes them to the presenter. After
 * each await it checks that the controller is still alive and its token is not cancelled. Clicking
 * an item sends that emoji through the service and closes the panel.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.UI;
using SF.Common.View;
using SF.Common.View.CanvasFactory;
using SF.Common.View.Communication;
using SF.Common.View.Scene;
using BRITEVEX.DynamicAssets.API;
using BRITEVEX.Presenters.Presenter;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.SocialLift.Emoji.Contract;
using BRITEVEX.SocialLift.Emoji.Model;
using BRITEVEX.SocialLift.Emoji.Presenter;
using BRITEVEX.SocialLift.Emoji.View;
using BRITEVEX.SocialLift.Service;
using XLog;

namespace BRITEVEX.SocialLift.Emoji.Controller
{
    public class SocialLiftEmojiController : UIControllerBase
    {        
        private static readonly Logger Log = LogManager.Default.GetLogger("SocialLiftEmojiController");

        private readonly IEventBusService _eventBusService;
        private readonly IPresenterFactory _presenterFactory;
        private readonly IRemoteAssetsHandler _assetsHandler;
        private readonly IObservableViewContext _observableViewContext;
        private readonly IDynamicAssetsService _dynamicAssetsService;
        private readonly ICanvasFactoryProvider _factoryProvider;
        private readonly ISocialLiftEmojiService _emojiService;

        /// <summary>
        /// Items from the latest CreateModels run; CleanModels only unhooks their click handlers
        /// and leaves the list in place.
        /// </summary>
        private List<SocialLiftEmojiScrollItemViewModel> scrollItemViewModels;
        
        private List<IDisposable> _subscriptions;
        private SocialLiftEmojiPresenter _emojiPanelPresenter;
        /// <summary>
        /// Cancellation source of the latest show; each call to ShowEmojiRoomButton replaces it,
        /// and CloseEmojiPanel and OnDispose cancel and dispose it.
        /// </summary>
        private CancellationTokenSource _initTokenSource;
        
        public SocialLiftEmojiController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
            IEventBusService eventBusService, IPresenterFactory presenterFactory, IRemoteAssetsHandler assetsHandler,
            IObservableViewContext observableViewContext, SocialLiftEmojiControllerParameter parameter, IDynamicAssetsService dynamicAssetsService, ICanvasFactoryProvider factoryProvider) : base(uiFactory, overlayFactory)
        {
            _eventBusService = eventBusService;
            _presenterFactory = presenterFactory;
            _assetsHandler = assetsHandler;
            _observableViewContext = observableViewContext;
            _dynamicAssetsService = dynamicAssetsService;
            _factoryProvider = factoryProvider;
            _emojiService = parameter.EmojiService;
        }
        
        protected override void OnInitialize()
        {
            _subscriptions = new List<IDisposable>();

            // Room-opened and slot-ready both lead to the same show path and differ only in the
            // owner, which picks the holder; the slot id is ignored.
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.SocialLift", "SocialRoomOpened", () => ShowEmojiRoomButton(SocialLiftEmojiPanelOwner.Room)));
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.SocialLift", "SocialRoomClosed", CloseEmojiPanel));
            _subscriptions.Add(_eventBusService.Subscribe("BRITEVEX.Machines:SlotActivities", "SlotReady", (int id) => ShowEmojiRoomButton(SocialLiftEmojiPanelOwner.Machine))); 
            _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.Machines:SlotActivities", "SlotDisposed", CloseEmojiPanel));
        }

        protected override void OnStart()
        {
        }

        protected override void OnStop()
        {
        }

        protected override void OnDispose()
        {
            if (_initTokenSource != null && !_initTokenSource.IsCancellationRequested)
            {
                _initTokenSource.Cancel();
                _initTokenSource.Dispose();
            }
            
            // Requires OnInitialize to have run first, since the subscription list is created
            // there.
            _subscriptions.DisposeAll();
            CleanModels();
        }

        /// <summary>
        /// The source is also kept in a local because a later show or close replaces or cancels the
        /// field, and each run must check its own token.
        /// </summary>
        private async void ShowEmojiRoomButton(SocialLiftEmojiPanelOwner emojiPanelOwner)
        {
            // Closing first means a repeated open event replaces the old panel and cancels any
            // loading still pending for it.
            CloseEmojiPanel();
            var tokenSource = _initTokenSource = new CancellationTokenSource();

            var presenter = await CreateEmojiPresenter(emojiPanelOwner, tokenSource.Token);
            // A presenter finished after a close or dispose has no owner, so it is disposed here
            // rather than stored.
            if (!IsControllerAlive || tokenSource.IsCancellationRequested)
            {
                presenter?.Dispose();
                return;
            }
            _emojiPanelPresenter = presenter;
            
            if (_emojiPanelPresenter == null)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Emoji panel presenter was not created");
                return;
            }
            
            // The list is stored before the cancellation check, so a later CleanModels still
            // unhooks any handlers these items hold.
            scrollItemViewModels = await CreateModels(tokenSource.Token);
            if (!IsControllerAlive || tokenSource.IsCancellationRequested)
            {
                return;
            }

            // Empty when the config is missing or when cancellation stopped the loop before its
            // first item.
            if (scrollItemViewModels.IsNullOrEmpty())
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "ScrollItemViewModels is null or empty");
                return;
            }
            
            if (_emojiPanelPresenter == null) return;
            _emojiPanelPresenter.Init(scrollItemViewModels.ToArray());
        }

        private async Task<SocialLiftEmojiPresenter> CreateEmojiPresenter(
            SocialLiftEmojiPanelOwner emojiPanelOwner, CancellationToken token)
        {
            var view = await CreateView(emojiPanelOwner, token);
            // The view is null when the asset bundle failed to load or the factory returned
            // nothing.
            if (!IsControllerAlive || view == null) 
            {
                view?.Dispose();
                return null;
            }
            
            var emojiHolder = GetEmojiPanelHolder(emojiPanelOwner);

            if (emojiHolder == null)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api,
                    $"Social lift emoji panel holder for emojiPanelOwner == {emojiPanelOwner} is absent");
                // No presenter will own this view, so it is disposed here.
                view.Dispose();
                return null;
            }

            var viewModel = new SocialLiftEmojiViewModel(emojiHolder, emojiPanelOwner);

            // The presenter gets the view together with a view model that holds the holder node
            // and the owner.
            return _presenterFactory.CreateWithParam<SocialLiftEmojiPresenter, ISocialLiftEmojiPanelView, SocialLiftEmojiViewModel>(view, viewModel);
        }
        
        private async Task<SocialLiftEmojiPanelView> CreateView(SocialLiftEmojiPanelOwner emojiPanelOwner, CancellationToken token)
        {
            // The "social_lift_emoji" bundle must finish loading before the view can be created; a
            // false result aborts with null.
            if (!await _assetsHandler.RequestAndWait("social_lift_emoji", token))
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Social lift emoji assets weren't loaded");
                return null;
            }

            return await UIFactory.CreateAsync<SocialLiftEmojiPanelView, MultiSceneResourceAttribute>(true, emojiPanelOwner, token);
        }

        /// <summary>
        /// For Room, finds the "holder_emoji" node in the current observed view; for Machine, takes
        /// the slot overlay container from the "SlotController" canvas factory. Any other owner, or
        /// a missing link in either chain, yields null.
        /// </summary>
        private ContainerNode GetEmojiPanelHolder(SocialLiftEmojiPanelOwner emojiPanelOwner)
        {
            ContainerNode holder = null;
            
            switch (emojiPanelOwner)
            {
                case SocialLiftEmojiPanelOwner.Room:
                    if (_observableViewContext == null || _observableViewContext.ViewContext == null || _observableViewContext.ViewContext.View == null)
                    {
                        return null;
                    }

                    holder = _observableViewContext.ViewContext.View.FindById<ContainerNode>("holder_emoji");
                    break;
            
                case SocialLiftEmojiPanelOwner.Machine:
                    var factory = _factoryProvider.ResolveFactory("SlotController");

                    if (factory == null)
                    {
                        return null;
                    }
                    
                    holder = factory.ResolveContainer(CanvasLayer.SlotOverlay);
                    break;
            }

            return holder;
        }

        /// <summary>
        /// Icons are fetched one at a time in config order, each awaited before the next. A missing
        /// config returns an empty list, not null, and cancellation keeps the items loaded so far.
        /// </summary>
        private async Task<List<SocialLiftEmojiScrollItemViewModel>> CreateModels(CancellationToken token)
        {
            var models = new List<SocialLiftEmojiScrollItemViewModel>();
            if (_emojiService.ConfigModel == null || _emojiService.ConfigModel.AvailableEmojiAssetsId == null)
            {
                Log.Error(LogCategory.Feature | LogCategory.Api, "Emoji config model is null");
                return models;
            }
            
            foreach (var assetsId in _emojiService.ConfigModel.AvailableEmojiAssetsId)
            {
                var icon = await _dynamicAssetsService.GetMediaAssetWithCache(assetsId, "EmojiUrl", token);

                if (!IsControllerAlive || token.IsCancellationRequested)
                {
                    break;
                }
                
                var viewModel = new SocialLiftEmojiScrollItemViewModel(assetsId, icon);
                // Subscribed here and removed in CleanModels, which runs before each close and on
                // dispose.
                viewModel.ItemClicked += OnEmojiSelected;
                models.Add(viewModel);
            }

            return models;
        }
        
        /// <summary>
        /// Also bound directly to the room-closed and slot-disposed events. It unhooks the items,
        /// cancels any show still loading, then disposes the presenter and clears it, so a pending
        /// ShowEmojiRoomButton finds its token cancelled.
        /// </summary>
        private void CloseEmojiPanel()
        {
            CleanModels();

            if (_initTokenSource != null && !_initTokenSource.IsCancellationRequested)
            {
                _initTokenSource.Cancel();
                _initTokenSource.Dispose();
            }
                        
            if (_emojiPanelPresenter != null)
            {
                _emojiPanelPresenter.Dispose();
                _emojiPanelPresenter = null;
            }
        }

        private void CleanModels()
        {
            if (!scrollItemViewModels.IsNullOrEmpty())
            {
                foreach (var viewModel in scrollItemViewModels)
                {
                    viewModel.ItemClicked -= OnEmojiSelected;
                }
            }
        }
        
        private void OnEmojiSelected(string emojiAssetId)
        {
            // Sends with the controller's stop token, then asks the presenter to close its panel.
            _emojiService?.SendEmoji(emojiAssetId, StopToken);
            _emojiPanelPresenter?.PanelClose();
        }
    }
}
