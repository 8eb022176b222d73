/*
 * Drives the player profile home page. At initialization it gives the view a binding and a list of
 * scroll models. That list is built from the profile model's sub-features, filtered by login mode,
 * Inner Circle availability, the customer-support switch and notification state, and the greeting
 * header is always put first. The binding callbacks connect item and button views back to this
 * controller: page-change clicks go to the navigation executor, and button clicks are dispatched
 * by action type to the clan, rewards, Facebook login, Inner Circle, support or notification
 * flows. Page changes and a finished clan flow rebuild the list and push it to the view. Disposal
 * detaches the header from the model and disposes the view.
 */
using System;
using System.Collections.Generic;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Notifications;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.EventBusExtensions.Commands;
using SF.Common.Controllers.Infra;
using SF.Common.Env;
using SF.Common.View;
using BRITEVEX.PlayerProfile.UiCommon.Navigation;
using BRITEVEX.PlayerProfile.UiCommon.Service;
using BRITEVEX.PlayerProfile.UiCommon.Views;
using BRITEVEX.PlayerProfile.View;
using BRITEVEX.PlayerProfile.View.Binding;
using BRITEVEX.PlayerProfile.View.Interface;
using System.Threading.Tasks;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Clans.API.Events;
using BRITEVEX.PlayerProfile.InnerCircleBenefits.Command;
using BRITEVEX.PlayerProfile.API;
using BRITEVEX.PlayerProfile.Model;
using BRITEVEX.PlayerProfile.Service;
using BRITEVEX.PlayerProfile.UiCommon;
using BRITEVEX.PlayerProfile.UiCommon.Model;
using System.Linq;
using EventBus;
using BRITEVEX.Shared;
using BRITEVEX.Shared.TotalRewardsSocial;
using DynamicConfig;
using Monosyne;
using Monosyne.Ext;
using BRITEVEX.SocialLogin.API.Command;
using BRITEVEX.StaticAssetsLoadingSettings;

namespace BRITEVEX.PlayerProfile.Controller
{
    public class PlayerProfileHomeController : UIControllerBase
    {
        /// <summary>
        /// Sent together with InAppSource as the SocialLoginParams of the Facebook login command.
        /// </summary>
        private const string ParentName = "AuthenticatedRootController";
        private const string InAppSource = "in_app";

        public class Parameters
        {
            public IPlayerProfileHomeView View;
            public PlayerProfileModel Model;
            public IPlayerProfileNavigationExecutor NavigationExecutor;

            public Parameters(IPlayerProfileHomeView view, PlayerProfileModel model, IPlayerProfileNavigationExecutor navigation)
            {
                View = view;
                Model = model;
                NavigationExecutor = navigation;
            }
        }

        private IPlayerProfileHomeView _homeView;
        private PlayerProfileModel _model;

        private NotificationsViewModel _notificationModel;
        private HelloViewModel _helloViewItem;
        private IPlayerProfileNavigation _navigation;

        private readonly IPlayerProfileHomeItemsBindingBuilder _bindingBuilder;
        private readonly GenericCommandProxy _commandProxy;
        private readonly ICommandFactory _commandFactory;
        private readonly IGameSession _gameSession;
        private readonly IAppSettings _appSettings;
        private readonly IPushService _pushService;
        private readonly IPlayerProfileAnalyticsService _analyticsService;
        private readonly IPlayerProfileService _profileService;
        private readonly IInnerCircleAvailableSettings _innerCircleAvailableSettings;
        private readonly IBrowser _browser;

        private readonly bool _isLocalNotificationsSupported;
        private readonly float _wheelSensitivity;
        private readonly bool _isCustomerSupportEnabled;

        public PlayerProfileHomeController(Parameters parameters,
            IUIFactory uiFactory,
            IOverlayFactory overlayFactory,
            IPlayerProfileHomeItemsBindingBuilder bindingBuilder,
            GenericCommandProxy commandProxy,
            IGameSession gameSession,
            IEventBusPublisher eventBusPublisher,
            IAppSettings appSettings,
            IPushService pushService,
            IDynamicConfig dynamicConfig,
            IPlayerProfileAnalyticsService analyticsService,
            ICommandFactory commandFactory,
            IInnerCircleAvailableSettings innerCircleAvailableSettings,
            IPlayerProfileService profileService,
            IBrowser browser)
            : base(uiFactory, overlayFactory)
        {
            this._homeView = parameters.View;
            this._model = parameters.Model;
            this._navigation = parameters.NavigationExecutor;
            this._bindingBuilder = bindingBuilder;
            this._commandProxy = commandProxy;
            this._gameSession = gameSession;
            this._appSettings = appSettings;
            this._pushService = pushService;
            this._analyticsService = analyticsService;
            this._commandFactory = commandFactory;
            this._innerCircleAvailableSettings = innerCircleAvailableSettings;
            this._profileService = profileService;
            this._browser = browser;
            // These dynamic config values are read once, at construction, so later config changes
            // do not reach this controller instance.
            this._isLocalNotificationsSupported = dynamicConfig.Get<bool>("local_notifications:is_supported");
            this._wheelSensitivity = dynamicConfig.Get<float>("player_profile_settings:wheel_sensitivity");
            this._isCustomerSupportEnabled = dynamicConfig.Get<bool>("customer_support:enabled");
            // Every page change reported by the navigation executor rebuilds the home scroll
            // through OnPageChanged.
            this._navigation.PageChanged += OnPageChanged;
        }

        protected override void OnInitialize()
        {
            // SetupViewItem and SetupButtonViewItem are passed to the binding builder as
            // callbacks. Each one subscribes a handler on the view it is given, so clicks are
            // connected only for views that the binding passes to them.
            _homeView.CreateHomeScroll(_bindingBuilder.CreateBinding(SetupViewItem, SetupButtonViewItem), GetPlayerProfileScrollModels(), _wheelSensitivity);
        }

        protected override void OnStart()
        {
        }

        private bool IsInnerCircleEnabled => _innerCircleAvailableSettings.IsAvailable;

        /// <summary>
        /// Builds the ordered scroll content. The chained Where calls are lazy and run only at
        /// ToList, but each condition (social profile, Inner Circle, support, notifications) is
        /// decided when this method runs, so a later call can give a different list. Example: with
        /// a social profile and customer support disabled, the VIPProgram and ContactSupport
        /// entries are removed, and all other known, non-empty entries keep their model order.
        /// </summary>
        private List<PlayerProfileFeatureShortModelBase> GetPlayerProfileScrollModels()
        {
            // Entries with type Unknown or whose Info is the shared Empty instance are dropped first.
            var filter = _model.SubFeatures.Where(s => s.Type != PlayerProfileFeatureType.Unknown && s.Info != PlayerProfileFeatureShortModelBase.Empty);
            // Players with a social profile never see the VIP program entry.
            if (_gameSession.LoginMode.HasSocialProfile)
            {
                filter = filter.Where(s => s.Type != PlayerProfileFeatureType.VIPProgram);
            }

            if (!IsInnerCircleEnabled)
            {
                filter = filter.Where(s => s.Type != PlayerProfileFeatureType.InnerCircle);
            }

            if (!_isCustomerSupportEnabled)
            {
                filter = filter.Where(s => s.Type != PlayerProfileFeatureType.ContactSupport);
            }

            filter = FilterNotificationsIfActiveOrIfNotSupported(filter);
            // Only the Info of each remaining entry goes into the scroll, and that list is typed
            // as the shared base model so the header can be added to it.
            var scrollItems = filter.Select(m => m.Info).ToList();

            var helloViewItem = new HelloViewModel(_model.LoginMode, _model.IsUserInClan, _model.Name);
            // Each rebuild moves the UserNameChanged handler from the previous header to the new one.
            if (_helloViewItem != null)
            {
                _model.UserNameChanged -= _helloViewItem.SetUserInfo;
            }
            _helloViewItem = helloViewItem;
            _model.UserNameChanged += helloViewItem.SetUserInfo;
            // The greeting header always sits at index 0, ahead of every feature item, even when
            // no feature survives the filters.
            scrollItems.Insert(0, helloViewItem);
            return scrollItems;
        }

        /// <summary>
        /// Removes the Notifications entry when notifications are already enabled in app settings,
        /// or when neither push nor local notifications are supported; in every other case the
        /// entry is kept. Example: NotificationsEnabled unset, push unsupported, local supported
        /// gives an entry that stays. The Any check enumerates the upstream filter chain once, and
        /// the caller's ToList enumerates it again.
        /// </summary>
        private IEnumerable<PlayerProfileFeatureShortModel> FilterNotificationsIfActiveOrIfNotSupported(
            IEnumerable<PlayerProfileFeatureShortModel> data)
        {
            if (data.Any(o => o.Type == PlayerProfileFeatureType.Notifications))
            {
                if ((_appSettings.NotificationsEnabled.HasValue && _appSettings.NotificationsEnabled.Value) ||
                    (!_pushService.IsSupported && !_isLocalNotificationsSupported))
                {
                    data = data.Where(o => o.Type != PlayerProfileFeatureType.Notifications);
                }
            }

            return data;
        }

        /// <summary>
        /// Binding callback for items that can switch pages; OnPageChangeRequest logs each click to
        /// analytics and then forwards it to navigation.
        /// </summary>
        private void SetupViewItem(IProfileItemWithPageView withPageView)
        {
            withPageView.ChangePageButtonClicked += OnPageChangeRequest;
        }

        private void OnPageChangeRequest(PlayerProfilePageType pageType)
        {
            _analyticsService.SendProfilePageNavigationClicked(pageType);
            _navigation.RequestChangePage(pageType);
        }

        private void SetupButtonViewItem(IProfileViewButton<PlayerProfileButtonActionModel> view)
        {
            view.ButtonClicked += ExecuteFeatureButtonAction;
        }

        /// <summary>
        /// Dispatches a scroll button click by ActionType; an action type without a case here does
        /// nothing.
        /// </summary>
        private async void ExecuteFeatureButtonAction(PlayerProfileButtonActionModel model)
        {
            switch (model.ActionType)
            {
                case PlayerProfileButtonActionType.TotalRewardsSocial:
                    await ShowClanAction();
                    break;
                case PlayerProfileButtonActionType.EnterPromocode:
                    await ShowTrsPopup();
                    break;
                case PlayerProfileButtonActionType.ConnectionFacebook:
                    await LoginToFacebook();
                    break;
                case PlayerProfileButtonActionType.InnerCircleBenefits:
                    await OpenInnerCircleBenefitsInBrowser();
                    break;
                case PlayerProfileButtonActionType.Support:
                    await ContactSupport();
                    break;
                case PlayerProfileButtonActionType.PushNotifications:
                    // The button's Enabled state is passed on as the new notifications setting.
                    await ShowNotificationsPopup(model.Enabled);
                    break;
            }
        }

        private async Task OpenInnerCircleBenefitsInBrowser()
        {
            // Runs the same open command that the event-bus route uses, with this controller as
            // parent, so the benefits screen opens as a child of the home page.
            await _commandFactory.Get<IOpenPlayerProfileInnerCircleBenefitsCommand>().Execute(this);
        }

        private async Task ShowTrsPopup()
        {
            _analyticsService.SendTRSClicked();
            // The overlay returned by OverlayFactory.Show stays up while the command runs and is
            // disposed when the using block exits, including when the command throws.
            using (OverlayFactory.Show(ViewContext))
            {
                await _commandFactory.Get<OpenOneRewardWidgetCommand>().Execute(this, ViewContext.CreateChild(), "");
            }
        }

        /// <summary>
        /// Opens clan search for players who are not in a clan and the clan arena for those who
        /// are, then reloads the profile so the page shows any changes made during the clan flow.
        /// </summary>
        private async Task ShowClanAction()
        {
            if (!_model.IsUserInClan)
            {
                await _commandProxy.Execute("BRITEVEX.Clan", "ClanSearch", this);
            }
            else
            {
                await _commandProxy.Execute("BRITEVEX.Clan", ClanEventBusEvents.OpenClanArena, this);
            }

            // The controller can be disposed while the clan flow is open; returning here keeps the
            // model and view from being touched after disposal.
            if (!IsControllerAlive)
            {
                return;
            }

            await UpdatePlayerInfo();
            // Checked again because UpdatePlayerInfo awaits the profile service, and the
            // controller can be disposed during that wait as well.
            if (IsControllerAlive)
            {
                _homeView.UpdateElementsFromHomeScroll(GetPlayerProfileScrollModels());
            }
        }

        /// <summary>
        /// Fetches a fresh profile and copies its sub-features and player info into the existing
        /// model instead of replacing _model. The view and the UserNameChanged subscription
        /// therefore stay bound to the same object.
        /// </summary>
        private async Task UpdatePlayerInfo()
        {
            var newModel = await _profileService.GetPlayerProfileModel();
            _model.SubFeatures = newModel.SubFeatures;
            _model.UpdatePlayerInfo(newModel.AvatarUrl, newModel.AvatarName, newModel.Name, newModel.IsUserInClan);
        }

        /// <summary>
        /// Stores the toggled value in app settings, then shows the confirmation popup only when
        /// the resulting setting is not true, that is, when the player turned notifications off.
        /// </summary>
        private async Task ShowNotificationsPopup(bool enabled)
        {
            _appSettings.NotificationsEnabled.Value =  enabled;
            _analyticsService.SendProfileNotificationsToggleClicked();
            if (!_appSettings.NotificationsEnabled.HasValue || !_appSettings.NotificationsEnabled.HasValue ||
                !_appSettings.NotificationsEnabled.Value)
            {
                var notificationView = await UIFactory.CreateAndInitializeAsync<NotificationsConfirmationPopup>();
                // CreateAndShowPopup receives a factory that returns the already-initialized view,
                // plus a child view context of this controller.
                await this.CreateAndShowPopup(() => notificationView, ViewContext.CreateChild());
            }
        }

        private async Task LoginToFacebook()
        {
            _analyticsService.SendProfileLoginToFacebookClicked();
            using (OverlayFactory.Show(ViewContext))
            {
                await _commandProxy.Execute<SocialNetwork.Features.SocialNetworkUser, SocialLoginParams>(
                    "BRITEVEX.SocialLogin", "LoginToFacebook",
                    new SocialLoginParams(ParentName, InAppSource));
            }
        }

        private async Task ContactSupport()
        {
            _analyticsService.SendProfileContactSupportClicked();
            using (OverlayFactory.Show(ViewContext))
            {
                // The support popup receives this controller's own ViewContext, not a child
                // context as the rewards and notification popups do.
                await _commandProxy.Execute("ServicePopups", "OpenContactSupport", ViewContext);
            }
        }

        protected override void OnStop()
        {
        }

        /// <summary>
        /// Detaches the current header from UserNameChanged so the model no longer references it,
        /// then disposes the view.
        /// </summary>
        protected override void OnDispose()
        {
            if (_helloViewItem != null)
            {
                _model.UserNameChanged -= _helloViewItem.SetUserInfo;
                _helloViewItem = null;
            }
            _homeView.DisposeIfNotNull();
        }

        /// <summary>
        /// Rebuilds the whole list, header included, so each page change replaces the previous
        /// HelloViewModel with a new one.
        /// </summary>
        private void OnPageChanged(PlayerProfilePageType obj)
        {
            _homeView.UpdateElementsFromHomeScroll(GetPlayerProfileScrollModels());
        }
    }
}
