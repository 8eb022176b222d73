/*
 * Drives a Vkontakte login on top of the shared social-network login controller. OnInitialize
 * wraps the login command call in error-handling strategies, and TryLoginToSocialNetwork runs that
 * wrapped call. The start hook logs a loading analytics event and the finish hook publishes a
 * SocialLoginEvent on the event bus, each before passing control to the base class. OnInitialize
 * must run before TryLoginToSocialNetwork, because the strategy field stays null until then.
 */
using System.Threading.Tasks;
using EventBus;
using BRITEVEX.Analytics;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.EventBusExtensions.Commands;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Mobile.SocialLogin.Controller;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Analytics;
using BRITEVEX.Mobile.SocialLogin.Vkontakte.Command;
using BRITEVEX.Social.User;
using BRITEVEX.SocialLogin.API.Event;
using SF.Common.UI.ViewContext;
using Core.Utils;
using SocialNetwork.Features;
using SF.Common.SocialNetwork;
using SF.Common.Utils;

namespace BRITEVEX.Mobile.SocialLogin.Vkontakte.Controller
{
    public class VkontakteLoginController : SocialNetworkLoginController
	{
		private readonly SlotomaniaAnalytics _analytics;
		private readonly IEventBusPublisher _eventBusPublisher;

		public VkontakteLoginController(
    		UIFactory uiFactory,
    		IOverlayFactory overlayFactory,
    		ISocialNetworkSettings socialSettings,
    		ViewContext.Factory viewContextFactory,
    		ICommandFactory commandFactory,
    		IExecutionStrategies executionStrategies,
    		ISocialNetworkProfileMutator networkProfileMutator,
    		SlotomaniaAnalytics analytics,
			GenericCommandProxy commandProxy,
			IEventBusPublisher eventBusPublisher)
            : base(uiFactory, overlayFactory, socialSettings, viewContextFactory, commandFactory, executionStrategies, networkProfileMutator, commandProxy)
        {
			_analytics = analytics;
			_eventBusPublisher = eventBusPublisher;
        }

		#region Login strategy

		/// <summary>
		/// Holds the command call together with its error-handling layers; it is built once in
		/// OnInitialize and run through Build on each login attempt.
		/// </summary>
		private ExecBuilder<SocialNetworkUser> _loginToVkontakteStrategy;

		protected override void OnInitialize()
		{
			base.OnInitialize();

			// Each With lambda takes the function built so far and returns it wrapped in one more
			// strategy. Login exceptions and network-connection SocialNetworkExceptions show the
			// error popup, a missing connection is retried with a popup tied to StopToken,
			// user-cancel errors are swallowed, and recoverable exceptions show the
			// contact-support popup.
			_loginToVkontakteStrategy = Exec.AsyncBlock(LoginToVkontakte)
				.With(func => ExecutionStrategies.ExecuteOnException<SocialNetworkLoginException, SocialNetworkUser>(func, ShowErrorPopupOnSocialNetworkError))
				.With(func => ExecutionStrategies.ExecuteOnException<SocialNetworkException, SocialNetworkUser>(func, ShowErrorPopupOnSocialNetworkError, ex => ex.ErrorType == SocialErrorType.NetworkConnectionError))
				.With(func => ExecutionStrategies.RetryIfNoInternetWithPopup(func, ViewContext, null, StopToken))
				.With(func => ExecutionStrategies.IgnoreException<SocialNetworkException, SocialNetworkUser>(func, null, ex => ex.ErrorType == SocialErrorType.UserCancel))
				.With(func => ExecutionStrategies.ExecuteOnRecoverableException(func, ShowContactSupportOnRecoverableError));
		}

		protected override void OnLoginStarted()
		{
			// The analytics event is logged before the base start logic runs.
			_analytics.LogEvent(VkontakteLoginEvents.LoadingLoginEvent());
			base.OnLoginStarted();
		}

		protected override void OnLoginFinished(SocialNetworkUser loggedInUser)
		{
			// The event carries LoginMode.Vkontakte and the logged-in user, and it is published
			// before the base finish logic runs.
			_eventBusPublisher.Publish("BRITEVEX.SocialLogin", "SocialLoginCompleted", new SocialLoginEvent(LoginMode.Vkontakte, loggedInUser));
			base.OnLoginFinished(loggedInUser);
		}

		protected override Task<SocialNetworkUser> TryLoginToSocialNetwork()
			=> _loginToVkontakteStrategy.Build();

		private Task<SocialNetworkUser> LoginToVkontakte()
			=> CommandFactory.Get<ILoginToVkontakteCommand>().Login();

		#endregion
    }
}
