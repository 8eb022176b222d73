/*
 * Adds the mobile-specific steps to the shared login flow. During initialization it registers a
 * OneConnect deeplink controller and then builds LoginExecStrategy, a set of exception handlers
 * that turn login failures into popups, retries or a return to the login screen. The base hooks
 * are overridden here to add the maintenance-mode controller, install tracking through AdWords,
 * the update popups that open the marketplace update page, and waiting on the maintenance waiter.
 * Subclasses supply the actual OneConnect server login. The age-consent and OneConnect-unavailable
 * handlers re-enter LoginExecStrategy, so it has to be configured before any of them runs.
 */
using System;
using System.Threading.Tasks;
using Autofac;
using ApiCommunication.Exceptions;
using Core.Utils;
using Monosyne;
using Monosyne.Scene.V3;
using OneConnect.Exceptions;
using SF.Common.Env;
using SF.Common.Logging;
using SF.Common.SocialNetwork;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AgeConsent.Controller;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.AdWords;
using BRITEVEX.Arena;
using BRITEVEX.Arena.Arena.Deeplink;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Authentication.Exceptions;
using BRITEVEX.CommonViews.Popups;
using BRITEVEX.Contracts.Settings;
using SM.Login.API.Controller;
using SM.Login.Controller;
using BRITEVEX.Network.RequestConveyors;
using BRITEVEX.Shared;
using BRITEVEX.Shared.Analytics;
using BRITEVEX.Shared.ApplicationLoading;
using BRITEVEX.Shared.Login;
using BRITEVEX.Shared.Settings;
using BRITEVEX.Social.OneConnect.Model;
using BRITEVEX.Social.User;
using XLog;

namespace BRITEVEX.Mobile.Login.Controller
{
	public abstract class MobileLoginController : LoginController
	{
		private static readonly Logger Log = LogManager.Default.GetLogger("MobileLoginController");

		private readonly AdWordsTracker _adWordsTracker;
		private readonly MaintenanceErrorHandlerWaiter _maintenanceErrorHandlerWaiter;
		private readonly IApplicationMarketplace _applicationMarketplace;
		private readonly OneConnectSettings _oneConnectSettings;

		/// <summary>
		/// Assigned only in ConfigureLoginStrategy, which OnControllerInitialization calls before
		/// the base initialization, so the strategy is already in place once base initialization
		/// starts.
		/// </summary>
		protected ExecStrategy LoginExecStrategy { get; private set; }

		protected MobileLoginController(
			UIFactory uiFactory,
			global::SF.Common.UI.ViewContext.ViewContext.Factory viewContextFactory,
			IOverlayFactory overlayFactory,
			IControllerFactory controllerFactory,
			CommandFactory commandFactory,
			SlotomaniaGame game,
			IApplicationMarketplace applicationMarketplace,
			IAppSettings settings,
			AdWordsTracker adWordsTracker,
			IExecutionStrategies executionStrategies,
			SlotomaniaAnalytics analytics,
			MaintenanceErrorHandlerWaiter maintenanceErrorHandlerWaiter,
			EventStreamingInitializer eventStreamingInitializer,
			SessionTrackingService sessionTrackingService,
			ApplicationLoadingEventAggregator appLoadingEventAggregator,
			Lazy<IGamerSettings> gamerSettings,
			ISocialNetworkProfileMutator profileMutator,
			OneConnectSettings oneConnectSettings) : base(
				uiFactory,
				viewContextFactory,
				overlayFactory,
				controllerFactory,
				commandFactory,
				game,
				settings,
				executionStrategies,
				analytics,
				eventStreamingInitializer,
				sessionTrackingService,
				appLoadingEventAggregator,
				gamerSettings,
				profileMutator)
		{
			_adWordsTracker = adWordsTracker;
			_maintenanceErrorHandlerWaiter = maintenanceErrorHandlerWaiter;
			_applicationMarketplace = applicationMarketplace;
			_oneConnectSettings = oneConnectSettings;
		}

		protected override Task OnControllerInitialization()
		{
			Log.Debug(LogCategory.Application | LogCategory.Init, "Process OneConnect deeplinks before login.");
			// Created and added ahead of ConfigureLoginStrategy and the base initialization, in
			// line with the logged intent of handling OneConnect deeplinks before login.
			var deeplinkController = _controllerFactory.CreateEx<OneConnectDeeplinkingController>().Build();
			AddController(deeplinkController);

			ConfigureLoginStrategy();

			return base.OnControllerInitialization();
		}

		protected override Task CheckMaintenanceEnabled()
		{
			return this.CreateAndAddController<MaintenanceModeController, Unit>(_controllerFactory, OverlayFactory);
		}

		protected override Task TrackInstallation()
		{
			_adWordsTracker.TrackInstall();
			return Task.CompletedTask;
		}

		protected override async Task ShowSlotomaniaUpdateAvailableOnPossibleUpdate()
		{
			// The popup is optional here, so the update page opens only when the popup result is
			// completed; otherwise the method returns without doing anything.
			if ((await this.CreateAndShowPopup<Unit, AbstractNode>(OverlayFactory, () => UIFactory.CreateAndInitialize<SlotomaniaUpdateAvailablePopup>().AsOptional())).IsCompleted)
			{
				_applicationMarketplace.OpenUpdatePage();
			}
		}

		protected override async Task ShowSlotomaniaUpdateAvailableOnForceUpdate()
		{
			// Unlike the optional variant, ShowLoginScreen(false) runs before the mandatory popup.
			// This method is also LoginExecStrategy's handler for
			// UnsupportedClientVersionException.
			ShowLoginScreen(false);

			if ((await this.CreateAndShowPopup<Unit, AbstractNode>(OverlayFactory, () => UIFactory.CreateAndInitialize<SlotomaniaUpdateAvailablePopup>().AsMandatory())).IsCompleted)
			{
				_applicationMarketplace.OpenUpdatePage();
			}
		}

		protected override async Task WaitForMaintenanceFinished()
		{
			// The waiter is notified first, and Waiter may be null afterwards; in that case the
			// method completes at once instead of awaiting.
			_maintenanceErrorHandlerWaiter.OnMaintenanceError();

			if (_maintenanceErrorHandlerWaiter.Waiter != null)
			{
				await _maintenanceErrorHandlerWaiter.Waiter;
			}
		}

		protected abstract Task LoginToUserServerWithOneConnect(OneConnectUserInfo userInfo);

		// ReSharper disable once FunctionComplexityOverflow
		private void ConfigureLoginStrategy()
		{
			// Each entry wraps an action with one handler. ExecuteOnException calls the handler
			// when the action throws the given exception type and, where a predicate is supplied,
			// that predicate also holds. For example, an ApiResponseException whose ErrorCode
			// ServerErrorRegistry reports as a maintenance error goes to
			// RetryLoginOnMaintenanceError, while other ApiResponseExceptions don't match that
			// entry. SocialNetworkException has two entries split by ErrorType: UserCanceled
			// returns to the login screen and UnavailableSocialNetwork shows the error popup. The
			// broad Exception entry and the recoverable-exception entry both route to
			// ShowLoginScreenOnRecoverableError.
			LoginExecStrategy = Exec.CreateStrategy(
				action =>
				_executionStrategies.ExecuteOnException<PrasUserIsBlockedException>(
					action,
					ShowContactSupportOnLoginRestricted),
				action =>
				_executionStrategies.ExecuteOnException<UnsupportedClientVersionException>(
					action,
					ShowSlotomaniaUpdateAvailableOnForceUpdate),
				action => _executionStrategies.ExecuteOnException<ApiResponseException>(
					action,
					RetryLoginOnMaintenanceError,
					apiEx => ServerErrorRegistry.IsMaintenanceError(apiEx.ErrorCode)),
				action => _executionStrategies.ExecuteOnException<SocialNetworkLoginException>(
					action,
					ShowErrorPopupOnSocialNetworkError),
				action => _executionStrategies.ExecuteOnException<SocialNetworkException>(
					action,
					ShowLoginScreenOnUserCancelledSocialLogin,
					ex => ex.ErrorType == global::SF.Common.SocialNetwork.SocialErrorType.UserCanceled),
				action => _executionStrategies.ExecuteOnException<SocialNetworkException>(
					action,
					ShowErrorPopupOnSocialNetworkError,
					ex => ex.ErrorType == global::SF.Common.SocialNetwork.SocialErrorType.UnavailableSocialNetwork),
				action => _executionStrategies.ExecuteOnException<OneConnectUserCanceledException>(
					action,
					ShowLoginScreenOnUserCancelledSocialLogin),
				action => _executionStrategies.ExecuteOnException<OneConnectNoInternetException>(
					action,
					OnOneConnectUnavailable),
				action => _executionStrategies.ExecuteOnException<UserIsBlockedException>(
					action,
					ShowUserBannedPopup),
				action => _executionStrategies.ExecuteOnException<SocialReauthenticationException>(
					action,
					ProcessLoginScreenModeNormal),
				action => _executionStrategies.ExecuteOnException<ConsentDeclinedException>(
					action,
					OnAgeConsentsDeclined),
				action => _executionStrategies.ExecuteOnException<ConsentRequiredException>(
					action,
					OnAgeConsentsRequired),
				action => _executionStrategies.RetryIfNoInternetWithReconnectPopup(
					action,
					ViewContext,
					StopToken),
				action => _executionStrategies.IgnoreCancellation(
					action),
				action => _executionStrategies.ExecuteOnException<Exception>(
					action,
					ShowLoginScreenOnRecoverableError),
				action => _executionStrategies.ExecuteOnRecoverableException(
					action,
					ShowLoginScreenOnRecoverableError));

		}

		private async Task OnAgeConsentsDeclined(ConsentDeclinedException ex)
		{
			// The support token from the exception is handed to the declined-consent controller
			// through its setup callback. Once that controller's task finishes, the login screen
			// is shown again.
			await this.CreateAndAddController<AgeConsentDeclinedController, Unit>(_controllerFactory, OverlayFactory, (AgeConsentDeclinedController c) => c.SetSupportToken(ex.SupportToken.supportToken));

			ShowLoginScreen(false);
		}

		private async Task OnAgeConsentsRequired()
		{
			// If the consent controller completes, login is rerun with the current Mode inside
			// LoginExecStrategy, so any new failure goes through the same handlers. Otherwise the
			// method falls back to the login screen.
			if ((await this.CreateAndAddController<AgeConsentRequiredController, Unit>(_controllerFactory, OverlayFactory)).IsCompleted)
			{
				await LoginExecStrategy.Run(() => ProcessLoginScreenMode(Mode));
			}
			else
			{
				ShowLoginScreen(false);
			}
		}

		private Task LoginToOneConnectByPreviousUser()
		{
			// A missing previous user is only logged; LoginToUserServerWithOneConnect is called
			// with OneConnectUser either way.
			if (OneConnectUser == null)
			{
				Log.Warn(LogCategory.Social, "Invalid flow during login to OneConnect by previous user. Previous user does not exist.");
			}
			else
			{
				Log.Info(LogCategory.Social, "Login to OneConnect with previous user.");
			}
			return LoginToUserServerWithOneConnect(OneConnectUser);
		}

		private Task OnOneConnectUnavailable()
		{
			// With saved credentials, a user is rebuilt from LastToken alone and login is retried
			// inside LoginExecStrategy. Failures in that retry, including another
			// OneConnectNoInternetException, reach the same handlers again. Without saved
			// credentials the method goes to the recoverable-error login screen.
			if (_oneConnectSettings.HasSavedCredentials)
			{
				Log.Info(LogCategory.Social, "OneConnect is unavailable. Restore saved user.");
				// NOTE: Only token is important. User id and session will be retrieved at PRAS side
				OneConnectUser = new OneConnectUserInfo(_oneConnectSettings.LastToken);
				return LoginExecStrategy.Run(LoginToOneConnectByPreviousUser);
			}

			return ShowLoginScreenOnRecoverableError();
		}
	}
}
