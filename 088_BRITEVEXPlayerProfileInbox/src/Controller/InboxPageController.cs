/*
 * Builds the inbox page inside the player profile and routes its clicks. TryInitializePageContent
 * runs a fixed sequence. It reauthorizes permissions, forwards optional gift coupon stats, loads
 * assets and creates the view, creates the collect and send child controllers, injects page data
 * into the model provider and builds the groups. It then loads those groups into the collect
 * controller and finally attaches the view. After each await it checks that the controller is
 * still alive and returns false if not. View clicks go to the child controllers or start a social
 * login, and a bus event closes the profile toward the coins payment page.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using EventBus.Extensions.RemoteApi;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Threading;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Session;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.GiftCoupons.API.Dto;
using BRITEVEX.Payments.API.Model;
using BRITEVEX.PlayerProfile.Inbox.Model;
using BRITEVEX.PlayerProfile.Inbox.View.Page;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Navigation.CloseRequests;
using BRITEVEX.PlayerProfile.UiCommon.Service;
using BRITEVEX.PlayerProfile.UiCommon.SubFeaturePage;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using BRITEVEX.Social.Commands;
using BRITEVEX.SocialLogin.API.Command;
using XLog;

namespace BRITEVEX.PlayerProfile.Inbox.Controller
{
  public class InboxPageController : SubFeaturePageControllerBase
  {
    private static readonly Logger Log = LogManager.Default.GetLogger(nameof(InboxPageController));

    private readonly IUIFactory _uiFactory;
    private readonly IRemoteAssetsHandler _assetsHandler;
    private readonly IControllerFactory _controllerFactory;
    private readonly IInboxModelProvider _inboxModelProvider;
    private readonly GenericCommandProxy _commandProxy;
    private readonly IPlayerProfileAnalyticsService _analyticsService;
    private readonly IThreadEnvironment _gameThreadEnvironment;
    private readonly ICommandFactory _commandFactory;
    
    /// <summary>
    /// Created only once the view exists, so AddViewToPlaceholder and OnCollectPageClicked rely on
    /// initialization having reached that step.
    /// </summary>
    private InboxCollectController _collectController;
    private InboxSendController _sendController;
    private readonly List<IDisposable> _subscriptions;
    private readonly IEventBusService _eventBusService;

    private InboxPageView _inboxView;
    private IGameSession _gameSession;

    /// <summary>
    /// Remote asset tag that must finish loading before the view can be created.
    /// </summary>
    private readonly string InboxPageAssetTag = "inbox_page_view";

    public InboxPageController(IUIFactory uiFactory,
                               IRemoteAssetsHandler assetsHandler,
                               IOverlayFactory overlayFactory,
                               IControllerFactory controllerFactory,
                               IInboxModelProvider inboxModelProvider,
                               GenericCommandProxy commandProxy,
                               IPlayerProfileAnalyticsService analyticsService,
                               IThreadEnvironment gameThreadEnvironment,
                               IGameSession gameSession,
                               ICommandFactory commandFactory, 
                               IEventBusService eventBusService) : base(uiFactory, overlayFactory)
    {
      _uiFactory = uiFactory;
      _assetsHandler = assetsHandler;
      _controllerFactory = controllerFactory;
      _inboxModelProvider = inboxModelProvider;
      _commandProxy = commandProxy;
      _analyticsService = analyticsService;
      _gameThreadEnvironment = gameThreadEnvironment;
      _gameSession = gameSession;
      _commandFactory = commandFactory;
      _eventBusService = eventBusService;
      _subscriptions = new List<IDisposable>();
    }

    /// <summary>
    /// Returns true only when every step has completed and the view has been added to the
    /// placeholder; any false return leaves the placeholder untouched.
    /// </summary>
    public override async Task<bool> TryInitializePageContent(ContainerNode contentPlaceholder, PlayerProfilePageData data)
    {
      // The reauthorization is awaited before anything else, and its outcome does not change the
      // steps that follow.
      await _commandFactory.Get<ITryReauthorizePermissionCommand>().Execute();
      await InjectGiftCouponStats(data);

      if (!IsControllerAlive)
      {
        Log.Info("Controller has died during stats injection.");
        return false;
      }

      _inboxView = await CreateView();

      if (!IsControllerAlive || _inboxView == null)
      {
        Log.Info("InboxPageView hasn't been created, controller is not alive.");
        return false;
      }
      
      // The child controllers are built before the model is loaded because LoadContent below is
      // called on the collect controller.
      CreateCollectController(_inboxView);
      CreateSendController(_inboxView);
      
      await _inboxModelProvider.InjectData(data, StopToken);

      if (!IsControllerAlive)
      {
        Log.Info("InboxPageView hasn't been created, controller is not alive.");
        return false;
      }

      var groups = await _inboxModelProvider.BuildModel(true, StopToken);

      if (!IsControllerAlive)
      {
        Log.Info("InboxPageView hasn't been created, controller is not alive.");
        return false;
      }

      await _collectController.LoadContent(groups);

      if (!IsControllerAlive)
      {
        Log.Info("InboxPageView hasn't been created, controller is not alive.");
        return false;
      }

      // The view is attached last, so the page appears only after its content is loaded.
      AddViewToPlaceholder(contentPlaceholder);
      
      return true;
    }

    /// <summary>
    /// The redirect subscription lives until OnDispose, not OnStop.
    /// </summary>
    protected override void OnInitialize()
    {
      _subscriptions.Add(_eventBusService.SubscribeSimple("BRITEVEX.PlayerProfile", "RedirectToPaymentPage", RedirectToPaymentPage));
    }

    private void RedirectToPaymentPage()
    {
      // Closes the profile with a request to open the Coins payment page, tagged with the Inbox
      // transaction source.
      Navigation.RequestCloseProfile(new PlayerProfileOpenPaymentPageRequest(PaymentPageType.Coins, 
                                                                                  TransactionSourceType.Inbox));
    }

    /// <summary>
    /// The stats are optional: they are forwarded to the gift coupons command only when the page
    /// data holds them under this key.
    /// </summary>
    private async Task InjectGiftCouponStats(PlayerProfilePageData data)
    {
      var dto = data.GetData<CouponUserStatsResponse>("coupons-user-stats-full");
      if (dto != null)
      {
        await _commandProxy.Execute("BRITEVEX.GiftCoupons", "InjectStatsResponse", dto);
      }
    }

    /// <summary>
    /// Returns null when the assets failed to load or the controller died during loading; the
    /// caller treats null as a failed initialization.
    /// </summary>
    private async Task<InboxPageView> CreateView()
    {
      var loaded = await _assetsHandler.RequestAndWait(InboxPageAssetTag, StopToken);

      if (!IsControllerAlive || !loaded)
      {
        // Switches back to the game thread before logging and returning.
        await SwitchContext.To(_gameThreadEnvironment, false);
        Log.Info($"Resources by tag {InboxPageAssetTag} were not loaded. Or controller is not alive {IsControllerAlive}");
        return null;
      }
      
      var inboxView = await _uiFactory.CreateAndInitializeAsync<InboxPageView>(StopToken);

      // Players without a social profile get no send page button.
      if (!_gameSession.LoginMode.HasSocialProfile)
      {
        inboxView.HideSendPageButton();
      }

      // These handlers are detached in UnsubscribeAndDisposeView.
      inboxView.CollectPageClicked += OnCollectPageClicked;
      inboxView.SendPageClicked += OnSendPageClicked;
      inboxView.SocialNetworkConnectClicked += OnSocialNetworkConnectClicked;

      return inboxView;
    }

    /// <summary>
    /// Does nothing before a view exists; otherwise it attaches the view and opens the collect
    /// page.
    /// </summary>
    public override void AddViewToPlaceholder(ContainerNode contentPlaceholder)
    {
      if (_inboxView == null)
      {
        return;
      }
      
      contentPlaceholder.AddChild(_inboxView);

      _collectController.ShowCollectPage(false, true);
    }

    private void CreateCollectController(InboxPageView inboxView)
    {
      var parameters = new InboxCollectController.Parameters()
      {
        View = inboxView
      };
      _collectController = _controllerFactory.CreateEx<InboxCollectController>(parameters)
                                             .WithContext(ViewContext)
                                             .Build();
      // Close requests from the collect page are passed straight to navigation through
      // DoCloseProfile.
      _collectController.CloseProfileRequested += DoCloseProfile;
      AddController(_collectController);
    }

    private void CreateSendController(InboxPageView inboxView)
    {
      var parameters = new InboxSendController.Parameters()
      {
        View = inboxView
      };
      _sendController = _controllerFactory.CreateEx<InboxSendController>(parameters)
                                          .WithContext(ViewContext)
                                          .Build();
      AddController(_sendController);
    }

    private void OnCollectPageClicked()
    {
      _collectController.ShowCollectPage(true, false);
    }

    /// <summary>
    /// async void because it is an event handler; the send page refresh continues after the click
    /// returns.
    /// </summary>
    private async void OnSendPageClicked()
    {
      await _sendController.ShowSendPage();
    }

    private async void OnSocialNetworkConnectClicked()
    {
      _analyticsService.SendProfileLoginToFacebookClicked();

      // The overlay covers the social login for as long as the command runs.
      using (OverlayFactory.Show(ViewContext))
      {
        await _commandFactory.Get<ISocialLoginCommand>().Execute(new SocialLoginParams("AuthenticatedRootController", 
                                                                                       "gifts_inbox"));
      }
    }

    /// <summary>
    /// Only detaches the view; it is disposed later, in OnDispose.
    /// </summary>
    public override void RemovePageContent(ContainerNode contentPlaceholder)
    {
      if (_inboxView != null)
      {
        contentPlaceholder.RemoveChild(_inboxView);
      }
    }

    /// <summary>
    /// The bus subscriptions are disposed first so no redirect arrives while the view is being torn
    /// down.
    /// </summary>
    protected override void OnDispose()
    {
      _subscriptions.DisposeAll();
      _subscriptions.Clear();
      UnsubscribeAndDisposeView();
    }

    private void UnsubscribeAndDisposeView()
    {
      if (_inboxView != null)
      {
        _inboxView.CollectPageClicked -= OnCollectPageClicked;
        _inboxView.SendPageClicked -= OnSendPageClicked;
        _inboxView.SocialNetworkConnectClicked -= OnSocialNetworkConnectClicked;
        _inboxView.Dispose();
      }

      // Only the event is detached here; the collect controller was registered through
      // AddController.
      if (_collectController != null)
      {
        _collectController.CloseProfileRequested -= DoCloseProfile;
      }
    }

    private void DoCloseProfile(PlayerProfileCloseRequestBase profileResult)
    {
      Navigation.RequestCloseProfile(profileResult);
    }
  }
}
