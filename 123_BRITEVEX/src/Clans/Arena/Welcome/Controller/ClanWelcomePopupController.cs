/*
 * Drives the clan welcome popup. On start it loads the popup's remote assets, builds and shows the
 * view, logs an impression and attaches a child controller that reports clan status changes. Close
 * and quick join complete the controller directly. Search, create and info open a nested flow; the
 * search and create results are checked against a fixed set of statuses that end the welcome flow.
 * Every path here that ends the flow calls Complete with a ClanControllerResult, and OnStop
 * detaches all handlers and disposes the view.
 */
using Autofac;
using Core;
using SF.Common.Logging;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Clans.Arena.Controller;
using BRITEVEX.Clans.Arena.Tutorial.Command;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using SF.Common.Controllers.Infra;
using SF.Common.View;
using BRITEVEX.RemoteResourcesExtensions.Assets;
using System;
using System.Linq;
using System.Threading.Tasks;
using XLog;

namespace BRITEVEX.Clans.Arena.Welcome.Controller
{
	public class ClanWelcomePopupController : UIControllerWithResultBase<ClanControllerResult>
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("ClanWelcomePopupController");

		private readonly IRemoteAssetsHandler _assetsHandler;
		private readonly IControllerFactory _controllerFactory;
		private readonly ICommandFactory _commandFactory;
		private readonly ISlotomaniaAnalytics _analytics;

		private View.ClanWelcomePopup _welcomePopup;

		private Messages.Controller.ClanStatusMessagesController _statusMessagesController;

		/// <summary>
		/// Results that end the welcome flow; any other result from a nested flow or from the
		/// status controller leaves the popup open.
		/// </summary>
		private readonly ClanControllerResult[] _forceCompleteUserStatuses =
		{
			ClanControllerResult.Joined,
			ClanControllerResult.Created,
			ClanControllerResult.RequestedToFind,
			ClanControllerResult.RequestedToQuickJoin,
			ClanControllerResult.Closed
		};

		public ClanWelcomePopupController(IUIFactory uiFactory,
										  IOverlayFactory overlayFactory,
										  IRemoteAssetsHandler assetsHandler,
										  IControllerFactory controllerFactory,
										  ICommandFactory commandFactory,
			                              ISlotomaniaAnalytics analytics)
        : base(uiFactory, overlayFactory)
		{
			_assetsHandler = assetsHandler;
			_controllerFactory = controllerFactory;
			_commandFactory = commandFactory;
            _analytics = analytics;
		}

		protected override void OnInitialize()
		{
			
		}

		public override Boolean HasFastInitialization => true;
		/// <summary>
		/// IsControllerAlive is checked after the await because the controller may stop while the
		/// assets load. Both that case and a failed load end with Closed.
		/// </summary>
		protected override async void OnStart()
		{
			_welcomePopup = await GetClanWelcomePopup();
			if (_welcomePopup == null || !IsControllerAlive)
			{
				Complete(ClanControllerResult.Closed);
				return;
			}

			Subscribe();
			ViewContext.Show<Unit, AbstractNode>(_welcomePopup, StopToken);

            _analytics.LogEvent(_analytics.CreateEventBuilder(ES.Event("CLAN_WELCOME_POPUP_IMPRESSION_SUCCESS")).Build());

			AddClanStatusMessagesHandler();
		}

		private async Task<View.ClanWelcomePopup> GetClanWelcomePopup()
		{
			// Waits for the clans_welcome_popup assets, passing StopToken. A false result is
			// logged and turned into null.
			Boolean isAssetsLoaded = await _assetsHandler
				.RequestAndWait("clans_welcome_popup", StopToken, ViewContext, OverlayFactory);
            
			if (!isAssetsLoaded)
			{
				Log.Error(LogCategory.Api | LogCategory.Feature, "Clans welcome popup assets weren't loaded");
				return null;
			}

			// Returns null instead of building the view if the controller stopped during the wait.
			return IsControllerAlive
				? UIFactory.CreateAndInitialize<View.ClanWelcomePopup>()
				: null;
		}

		/// <summary>
		/// The guard keeps a second status controller from being added; on a restart the handler
		/// removed in OnStop is attached again.
		/// </summary>
		private void AddClanStatusMessagesHandler()
		{
			if (_statusMessagesController != null)
			{
				_statusMessagesController.UserClanStatusChanged += UserClanStatusChanged;
				return;
			}

			_statusMessagesController = _controllerFactory.CreateEx<Messages.Controller.ClanStatusMessagesController>()
				.Build();

			// The child gets its own view context, created from this one with StopToken.
			_statusMessagesController.SetViewContext(ViewContext.CreateChild(StopToken));
			_statusMessagesController.UserClanStatusChanged += UserClanStatusChanged;

			AddController(_statusMessagesController);
		}

		private void Subscribe()
		{
			_welcomePopup.OpenCreateClanClicked += OnOpenCreateClanClicked;
			_welcomePopup.CloseClicked += OnCloseClicked;
			_welcomePopup.OpenSearchClanClicked += OnOpenSearchClanClicked;
			_welcomePopup.InfoClicked += OnInfoClicked;
			_welcomePopup.QuickJoinToClanClicked += OnQuickJoinToClanClicked;
		}

		private void Unsubscribe()
		{
			if (_welcomePopup != null)
			{
				_welcomePopup.OpenCreateClanClicked -= OnOpenCreateClanClicked;
				_welcomePopup.CloseClicked -= OnCloseClicked;
				_welcomePopup.OpenSearchClanClicked -= OnOpenSearchClanClicked;
				_welcomePopup.InfoClicked -= OnInfoClicked;
				_welcomePopup.QuickJoinToClanClicked -= OnQuickJoinToClanClicked;
			}

			if (_statusMessagesController != null)
				_statusMessagesController.UserClanStatusChanged -= UserClanStatusChanged;
		}

		private void OnQuickJoinToClanClicked()
		{
			// Quick join completes at once with no nested flow, unlike search and create.
			Complete(ClanControllerResult.RequestedToQuickJoin);
		}

		private async void OnInfoClicked()
		{
            _analytics.LogEvent(_analytics.CreateEventBuilder(ES.Event("CLAN_WELCOME_POPUP_INFO_BUTTON_CLICKED")).Build());
			// The tutorial's result is awaited but not used, so the welcome popup stays open
			// afterwards.
			await _commandFactory.Get<ShowClanTutorialCommand>().Execute(this);
		}

		protected async void OnOpenSearchClanClicked()
		{
            _analytics.LogEvent(_analytics.CreateEventBuilder(ES.Event("CLAN_WELCOME_POPUP_JOIN_BUTTON_CLICKED")).Build());
			OperationResult<ClanControllerResult> result =
				await _commandFactory.Get<ClanSearching.Command.OpenClanSearchingPopupCommand>().Execute(this);

			// The nested result is used only if that flow completed and this controller is still
			// alive. UserClanStatusChanged then completes only for statuses in
			// _forceCompleteUserStatuses.
			if (result.IsCompleted && IsControllerAlive)
				UserClanStatusChanged(result.Result);
		}

		protected async void OnOpenCreateClanClicked()
		{
            _analytics.LogEvent(_analytics.CreateEventBuilder(ES.Event("CLAN_WELCOME_POPUP_CREATE_BUTTON_CLICKED")).Build());
			OperationResult<ClanControllerResult> result =
				await this.CreateAndAddController<ClanCreating.Controller.ClanCreatingFlowController, ClanControllerResult>(_controllerFactory, OverlayFactory);

			// Same handling as search: a completed creating flow whose status is in the list ends
			// this controller.
			if (result.IsCompleted && IsControllerAlive)
				UserClanStatusChanged(result.Result);
		}

		private void UserClanStatusChanged(ClanControllerResult result)
		{
			if (_forceCompleteUserStatuses.Contains(result))
				Complete(result);
		}

		protected void OnCloseClicked()
		{
            _analytics.LogEvent(_analytics.CreateEventBuilder(ES.Event("CLAN_WELCOME_POPUP_X_BUTTON_CLICKED")).Build());
			// Reached from both the close button and the back button, since the view raises
			// CloseClicked from both after closing itself.
			Complete(ClanControllerResult.Closed);
		}

		protected override void OnStop()
		{
			// Unsubscribe allows a null popup or status controller, which is the state left when
			// OnStart ended early.
			Unsubscribe();
			_welcomePopup.DisposeIfNotNull();
		}

		protected override void OnDispose()
		{
		}
	}
}
