/*
 * Hosts the player profile popup. It creates the popup view, attaches the left panel and home
 * child controllers to it, navigates to the initial page and completes after awaiting the view's
 * Show. Page changes and close requests arrive as events from the navigation executor. Each
 * navigation runs with its own cancellation token, and a newer request cancels the older one,
 * which then stops at its next token check. Feature page controllers are created through the
 * matching sub-feature facade, cached per page type and restarted on revisit, while Home only
 * switches containers. A close request is mapped to the result that OnStart completes with.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac;
using EventBus;
using EventBus.Events.Data;
using EventBus.Serializable;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.FunnelService.Contracts;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Contracts;
using BRITEVEX.PlayerProfile.Model;
using BRITEVEX.PlayerProfile.Service;
using BRITEVEX.PlayerProfile.UiCommon;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using BRITEVEX.PlayerProfile.UiCommon.Navigation;
using BRITEVEX.PlayerProfile.UiCommon.Navigation.CloseRequests;
using BRITEVEX.PlayerProfile.UiCommon.Service;
using BRITEVEX.PlayerProfile.UiCommon.SubFeaturePage;
using BRITEVEX.PlayerProfile.View;
using BRITEVEX.PlayerProfile.View.Interface;
using XLog;

namespace BRITEVEX.PlayerProfile.Controller
{
	public class PlayerProfileNavigationController : UIControllerWithResultBase<PlayerProfileResult>
	{
		private readonly IControllerFactory _controllerFactory;
		private readonly IPlayerProfileNavigationExecutor _navigation;

		private readonly IEventBusService _eventBusService;
		private readonly IProfileGetPageDetailsCommand _getPageDetailsCommand;

		private PlayerProfileLeftPanelController _leftPanelController;
		private PlayerProfileHomeController _homeController;
		private SubFeaturePageControllerBase _pageController;

		private PlayerProfileView _viewPopup;
		private PlayerProfileModel _model;
		private IPlayerProfileService _service;
		private readonly ISubFeatureFacade[] _subFeatureFacades;

		private PlayerProfilePageType _playerProfileInitialPageType;

		private static readonly Logger Log = LogManager.Default.GetLogger("PlayerProfileNavigationController");

		/// <summary>
		/// Token of the navigation in progress; it is replaced on every accepted page change
		/// request and canceled in OnDispose.
		/// </summary>
		private CancellationTokenSource _navigationCts = new CancellationTokenSource();

		/// <summary>
		/// Set by CloseProfile; OnStart completes with it, or with Closed when it is still null.
		/// </summary>
		private PlayerProfileResult _navigationResult;

		/// <summary>
		/// Holds one page controller per page type, kept after leaving a page so that a revisit
		/// only re-adds its view and starts it again.
		/// </summary>
		private readonly Dictionary<PlayerProfilePageType, SubFeaturePageControllerBase> _cachedControllers
			= new Dictionary<PlayerProfilePageType, SubFeaturePageControllerBase>();

		private readonly ITrackFunnelService _trackFunnelService;

		public PlayerProfileNavigationController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
			IControllerFactory controllerFactory, PlayerProfileNavigationExecutor navigation,
			IPlayerProfileService service, ISubFeatureFacade[] subFeatureFacades, IEventBusService eventBusService, IProfileGetPageDetailsCommand getPageDetailsCommand, ITrackFunnelService trackFunnelService) : base(uiFactory, overlayFactory)
		{
			_controllerFactory = controllerFactory;
			_navigation = navigation;
			_service = service;
			_subFeatureFacades = subFeatureFacades;
			_eventBusService = eventBusService;
			_getPageDetailsCommand = getPageDetailsCommand;
			_trackFunnelService = trackFunnelService;
		}

		protected override void OnInitialize()
		{
			_navigation.PageChangeRequested += OnPageChangeRequested;
			_navigation.CloseProfileRequested += CloseProfile;
		}

		protected override async void OnStart()
		{
			_viewPopup = await UIFactory.CreateAndInitializeAsync<PlayerProfileView>(StopToken);
			if (!IsControllerAlive || _viewPopup == null)
			{
				Log.Info($"View hasn't been created, controller has died.");
				Complete(PlayerProfileResult.Nothing);
				return;
			}
			
			// Child controllers are set up before the first navigation, and the view is shown only
			// after that navigation ends.
			InitializeLeftPanelController(_viewPopup);
			InitializePlayerProfileHomeController(_viewPopup);

			await NavigateTo(_playerProfileInitialPageType, _navigationCts.Token);
			await ViewContext.Show(_viewPopup, StopToken);

			if (_navigationResult != null)
			{
				Complete(_navigationResult);
			}
			else
			{
				Complete(PlayerProfileResult.Closed);
			}
		}

		protected override void OnStop()
		{
		}

		protected override void OnDispose()
		{
			_navigation.PageChangeRequested -= OnPageChangeRequested;
			_navigation.CloseProfileRequested -= CloseProfile;
			// Canceling here makes a navigation still in flight stop at its token checks.
			_navigationCts.Cancel();

			_viewPopup.DisposeIfNotNull();
		}

		void InitializeLeftPanelController(IProfilePanelView view)
		{
			_leftPanelController = _controllerFactory.CreateEx<PlayerProfileLeftPanelController>()
				.WithContext(ViewContext)
				.WithCanvas(Canvas)
				.Build();

			// The view, model and navigation are injected before AddController, because the left
			// panel's OnStart dereferences all three.
			_leftPanelController
				.SetProfileView(view)
				.SetModel(_model)
				.SetNavigationan(_navigation);

			AddController(_leftPanelController);
		}

		void InitializePlayerProfileHomeController(IPlayerProfileHomeView view)
		{
			var parameters = new PlayerProfileHomeController.Parameters(view, _model, _navigation);

			_homeController = _controllerFactory.CreateEx<PlayerProfileHomeController,
					PlayerProfileHomeController.Parameters>(parameters)
				.WithContext(ViewContext)
				.WithCanvas(Canvas)
				.Build();

			AddController(_homeController);
		}

		private async void OnPageChangeRequested(PlayerProfilePageType page)
		{
			// A request for the page that is already current is ignored.
			if (_navigation.CurrentPage == page)
			{
				return;
			}

			// Canceling the previous token makes a navigation that is still awaiting stop at its
			// next check, so only the latest request finishes.
			_navigationCts.Cancel();
			_navigationCts = new CancellationTokenSource();
			await NavigateTo(page, _navigationCts.Token);
			if (!IsControllerAlive)
			{
				Log.Info("Navigation aborted. Controller has died.");
				Complete(PlayerProfileResult.Nothing);
			}
		}

		private async Task NavigateTo(PlayerProfilePageType newPage, CancellationToken navigationToken)
		{
			var funnel = _trackFunnelService.StartFunnel($"ProfileNavigation to {newPage.ToString()}");
			try
			{
				_navigation.ChangePage(newPage);

				await _viewPopup.ShowContainerOutro();

				if (!IsControllerAlive || navigationToken.IsCancellationRequested)
				{
					return;
				}

				// The old page controller is stopped and its content removed, but it stays cached.
				RemoveCurrentPageController();
				_eventBusService.SerializeAndPublish("BRITEVEX.PlayerProfile", "NavigationToPageStarted",
					new NavigationToPageStartedInfo
					{
						PageName = newPage.ToString()
					});

				if (newPage == PlayerProfilePageType.Home)
				{
					_viewPopup.ShowHomeContainer();
				}
				else
				{
					await SetupPageController(newPage, navigationToken);
					// _pageController is null when the page has no controller or its
					// initialization failed.
					if (!IsControllerAlive || navigationToken.IsCancellationRequested || _pageController == null)
					{
						return;
					}

					_viewPopup.ShowFeatureContainer();
				}

				_eventBusService.SerializeAndPublish("BRITEVEX.PlayerProfile", "NavigatedToPage",
					new NavigatedToPageInfo
					{
						PageName = newPage.ToString(),
						ViewContextId = ViewContext.Id
					});
			}
			finally
			{
				// The funnel is completed on every exit, including the early returns.
				funnel.Complete();
			}
		}

		private async Task SetupPageController(PlayerProfilePageType newPage, CancellationToken navigationToken)
		{
			// A cache miss sets _pageController to null through the out parameter before a new
			// controller is created, so a page without a facade ends with no current page
			// controller.
			if (_cachedControllers.TryGetValue(newPage, out _pageController))
			{
				_pageController.AddViewToPlaceholder(_viewPopup.SubFeaturesContainer);
				_pageController.Start();
			}
			else
			{
				using (OverlayFactory.Show(ViewContext))
				{
					_pageController = CreatePageController(newPage);
					if (_pageController == null)
						return;
					// The controller is cached and added before the page details are fetched, so a
					// cancel at this point removes it again.
					AddController(_pageController);
					// Kept in a local because a newer navigation may replace _pageController
					// during the await. The field is cleared only when it still holds this
					// controller.
					var pageController = _pageController;

					PlayerProfilePageData pageData = await _getPageDetailsCommand.Execute(newPage);

					if (!IsControllerAlive)
						return;

					if (navigationToken.IsCancellationRequested)
					{
						_cachedControllers.Remove(newPage);
						RemoveController(pageController);
						if (_pageController == pageController)
							_pageController = null;
						return;
					}

					// Page content is placed in the sub-features container with the fetched data.
					// On failure the controller leaves the cache and the child list, so the next
					// visit creates it again.
					bool initializeSucceed =
						await _pageController.TryInitializePageContent(_viewPopup.SubFeaturesContainer, pageData);

					if (!initializeSucceed)
					{
						//failed to setup controller, remove it and return
						_cachedControllers.Remove(newPage);
						RemoveController(_pageController);
						_pageController = null;
						return;
					}
				}
			}
		}

		private void RemoveCurrentPageController()
		{
			if (_pageController != null)
			{
				_pageController.RemovePageContent(_viewPopup.SubFeaturesContainer);
				_pageController.Stop();
			}
		}

		private SubFeaturePageControllerBase CreatePageController(PlayerProfilePageType page)
		{
			SubFeaturePageControllerBase pageController = null;
			// The first facade whose PageType equals the page is used. The new controller gets the
			// navigation and is cached under that page; Add is reached only for pages that were
			// not in the cache.
			var featureFacade = _subFeatureFacades.FirstOrDefault(sf => sf.PageType == page);
			if (featureFacade != null)
			{
				pageController = featureFacade.CreatePageController(ViewContext, Canvas);
			}

			if (pageController == null)
				return null;
			pageController.SetNavigation(_navigation);
			_cachedControllers.Add(page, pageController);

			return pageController;
		}

		public void SetModel(PlayerProfileModel model, PlayerProfilePageType playerProfileInitialPageType)
		{
			_model = model;
			_playerProfileInitialPageType = playerProfileInitialPageType;
		}

		private void CloseProfile(PlayerProfileCloseRequestBase closeRequest)
		{
			// Opening a machine or the payment page yields ClosedWithRequest, a simple close
			// yields Closed, and any other request yields Nothing. The request is then attached to
			// that result.
			if (closeRequest is PlayerProfileOpenMachineRequest || closeRequest is PlayerProfileOpenPaymentPageRequest)
			{
				_navigationResult = PlayerProfileResult.ClosedWithRequest;
			}
			else if (closeRequest is PlayerProfileSimpleCloseRequest)
			{
				_navigationResult = PlayerProfileResult.Closed;
			}
			else
			{
				_navigationResult = PlayerProfileResult.Nothing;
			}

			_navigationResult.CloseRequest = closeRequest;

			_viewPopup.DoClose(true);
		}
	}
}
