/*
 * Drives the profile popup's left panel: it shows the player's avatar and an inner-circle
 * indication, and builds a navigation scroll with a Home entry followed by one entry per
 * sub-feature that has a page and a matching facade. The owner injects the view, model and
 * navigation through the chained setters before start. OnStart then hooks view and navigation
 * events, and OnStop detaches them along with the model's avatar event that SetModel attached.
 * Clicking an entry reports analytics and asks the navigation for the page; the reported page
 * change toggles home or feature state and refreshes the scroll's selection. Opening the profile
 * editor, or a gift-bonus event, re-reads the profile from the service and redraws the avatar.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using EventBus;
using EventBus.Extensions;
using Monosyne.Ext;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.View;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Model;
using BRITEVEX.PlayerProfile.Service;
using BRITEVEX.PlayerProfile.UiCommon;
using BRITEVEX.PlayerProfile.UiCommon.Navigation;
using BRITEVEX.PlayerProfile.UiCommon.Service;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using BRITEVEX.PlayerProfile.View;
using BRITEVEX.PlayerProfile.View.Binding;
using BRITEVEX.PlayerProfile.View.Interface;
using BRITEVEX.Profile.API.Events.Params;
using BRITEVEX.StaticAssetsLoadingSettings;
using BRITEVEX.UserBonuses.API.Model.UserBonuses;
using XLog;

namespace BRITEVEX.PlayerProfile.Controller
{
	public partial class PlayerProfileLeftPanelController : UIControllerBase
	{
		private readonly GenericCommandProxy _commandProxy;
		private readonly IPlayerProfileAnalyticsService _analyticsService;
		private readonly IPlayerProfileNavigationBindingBuilder _bindingBuilder;
		private readonly IPlayerProfileService _service;
		private readonly ISubFeatureFacade[] _subFeatureFacades;
		private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;
		private readonly List<IDisposable> _subscriptions;
		private readonly IEventBusService _eventBusService;

		private IProfilePanelView _profileView;
		private PlayerProfileModel _model;
		private IPlayerProfileNavigation _navigation;

		/// <summary>
		/// Upper bound, in seconds, that OpenEditPlayerProfile waits for the open-profile command
		/// before it gives up on refreshing the panel.
		/// </summary>
		private const int SecondsTimeout = 30;

		private static readonly Logger Log = LogManager.Default.GetLogger("PlayerProfileLeftPanelController");

		private bool IsInnerCircleEnabled => _innerCircleAvailableSettings.IsAvailable;

		public PlayerProfileLeftPanelController(IUIFactory uiFactory, IOverlayFactory overlayFactory,
			GenericCommandProxy commandProxy, IPlayerProfileAnalyticsService analyticsService,
			IPlayerProfileNavigationBindingBuilder bindingBuilder, IPlayerProfileService service,
			ISubFeatureFacade[] subFeatureFacades, IInnerCircleAvailableSettings innerCircleAvailableSettings, IEventBusService eventBusService) : base(uiFactory, overlayFactory)
		{
			_commandProxy = commandProxy;
			_analyticsService = analyticsService;
			_bindingBuilder = bindingBuilder;
			_service = service;
			_subFeatureFacades = subFeatureFacades;
			_eventBusService = eventBusService;
			_innerCircleAvailableSettings = innerCircleAvailableSettings;
			_subscriptions = new List<IDisposable>();
		}

		/// <summary>
		/// Setters return this so they can be chained, and all three must run before OnStart, which
		/// dereferences the view, the navigation and the model.
		/// </summary>
		public PlayerProfileLeftPanelController SetModel(PlayerProfileModel model)
		{
			_model = model;
			_model.AvatarChanged += OnAvatarChanged;
			return this;
		}

		private void OnAvatarChanged(string avatarUrl)
		{
			UpdateView(avatarUrl);
		}

		public PlayerProfileLeftPanelController SetProfileView(IProfilePanelView profileView)
		{
			_profileView = profileView;
			return this;
		}

		public PlayerProfileLeftPanelController SetNavigationan(IPlayerProfileNavigation navigation)
		{
			_navigation = navigation;
			return this;
		}

		protected override void OnInitialize()
		{
			// Subscribed in initialization rather than in start, so the gift listener stays active
			// across start and stop until OnDispose disposes the list.
			_subscriptions.Add(
				_eventBusService.Subscribe<CollectUserBonusResponse>("BRITEVEX.Arena:GiftUserBonuses",
					"UserBonusCollectedWithResult",
					OnGiftUserBonusCollected));
		}

		protected override void OnStart()
		{
			_profileView.EditPlayerProfileClicked += EditPlayerProfileClicked;
			_navigation.PageChanged += OnPageChanged;

			CreateNavigationScroll();

			UpdateView(_model.AvatarUrl);
		}

		void CreateNavigationScroll()
		{
			_profileView.CreateNavigationScroll(_bindingBuilder.CreateBinding(SetupViewItem), GetNavigationModel());
		}

		/// <summary>
		/// Each item view built by the binding gets a click handler that logs the page for
		/// analytics and only requests the change; the panel itself updates when the navigation
		/// reports PageChanged.
		/// </summary>
		private void SetupViewItem(IProfileItemWithPageView withPageView)
		{
			withPageView.ChangePageButtonClicked += (page) =>
			{
				_analyticsService.SendProfileLeftNavigationButtonClickedEvent(page);
				_navigation.RequestChangePage(page);
			};
		}

		private void OnPageChanged(PlayerProfilePageType page)
		{
			if (page == PlayerProfilePageType.Home)
			{
				_profileView.SetPanelHomeState();
			}
			else
			{
				_profileView.SetPanelFeatureState();
			}

			// The scroll is refreshed with a new model so the IsSelected flags follow the new
			// current page.
			_profileView.UpdateNavigationScroll(GetNavigationModel());
		}

		protected List<NavigationViewModel> GetNavigationModel()
		{
			// Sub-features without a feature page are dropped, and each remaining one is matched
			// to the first facade of the same Type; a missing facade is logged and filtered out.
			// For example, with A (page, facade), B (no page) and C (page, no facade), the result
			// is Home followed by A's entry.
			var models = _model.SubFeatures
				.Where(m => m.HasFeaturePage)
				.Select(sm =>
				{
					var subFeature = _subFeatureFacades
						.FirstOrDefault(sf => sf.Type == sm.Type);
					if (subFeature != null)
					{
						var viewModel = subFeature.GetNavigationViewModel();
						viewModel.IsSelected = _navigation.CurrentPage == subFeature.PageType;
						return viewModel;
					}

					Log.Warn($"No navigation viewmodel created for {sm.Type}");
					return NavigationViewModel.Empty;
				})
				.Where(m => m != NavigationViewModel.Empty)
				.ToList();

			// Home always sits at index 0 and is selected when the current page is Home.
			models.Insert(0, new ProfileNavigationViewModel()
			{
				IsSelected = _navigation.CurrentPage == PlayerProfilePageType.Home
			});
			return models;
		}

		protected override void OnStop()
		{
			// PageChanged from OnStart is detached here.
			_profileView.EditPlayerProfileClicked -= EditPlayerProfileClicked;
			_navigation.PageChanged -= OnPageChanged;
			_model.AvatarChanged -= OnAvatarChanged;
			_eventBusService.PublishSimple("BRITEVEX.PlayerProfile", "PlayerProfileClosed");
		}

		protected override void OnDispose()
		{
			_subscriptions.DisposeAll();

			_profileView = null;
		}

		/// <summary>
		/// async void so it can serve as the view's click handler.
		/// </summary>
		private async void EditPlayerProfileClicked()
		{
			Log.Info(LogCategory.Feature | LogCategory.Api, $"Player Profile: Edit popup.");
			await OpenEditPlayerProfile();
		}

		public async Task OpenEditPlayerProfile()
		{
			_analyticsService.SendEditClicked();

			var openProfile = _commandProxy.Execute("BRITEVEX.Profile", "OpenProfile",
				new ProfileOpeningParams(ViewContext.CreateChild(), new ProfileOpeningCondition(OpeningCondition.None)));

			// Waits for the command or 30 seconds, whichever ends first. Task.WhenAny does not
			// stop the command, so after a timeout it keeps running but the panel is not
			// refreshed.
			await Task.WhenAny(openProfile, Task.Delay(TimeSpan.FromSeconds(SecondsTimeout)));

			if (IsControllerAlive)
			{
				// IsCompleted is also true for a faulted or canceled command, so the profile is
				// re-read in those cases as well. Liveness is checked again after each await
				// because the controller can be stopped meanwhile.
				if (openProfile.IsCompleted)
				{
					await UpdatePlayerInfo();

					if (IsControllerAlive)
					{
						UpdateView(_model.AvatarUrl);
					}
				}

				if (openProfile.IsFaulted)
				{
					Log.Debug("Exception: ", openProfile.Exception);
				}
			}
		}

		/// <summary>
		/// A collected gift can change the player's profile (an avatar, a name), so the profile is read again and the
		/// panel shows it, if the controller is still alive by then.
		/// </summary>
		private async void OnGiftUserBonusCollected(CollectUserBonusResponse response)
		{
			await UpdatePlayerInfo();
			if (IsControllerAlive)
			{
				UpdateView(_model.AvatarUrl);
			}
		}

		/// <summary>
		/// Copies only the avatar URL, avatar name, name and clan membership from a fresh service
		/// model into the shared model instance.
		/// </summary>
		private async Task UpdatePlayerInfo()
		{
			PlayerProfileModel profileModel = await _service.GetPlayerProfileModel();
			_model.UpdatePlayerInfo(profileModel.AvatarUrl, profileModel.AvatarName, profileModel.Name,
				profileModel.IsUserInClan);
		}

		/// <summary>
		/// The inner-circle setting is read again on every call.
		/// </summary>
		private void UpdateView(string avatarUrl)
		{
			_profileView.SetUserImage(avatarUrl);
			_profileView.SetInnerCircleIndication(IsInnerCircleEnabled);
		}
	}
}
