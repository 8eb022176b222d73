/*
 * Drives one Mailru login attempt inside the shared social login controller. It runs the login
 * command and reports start, success and failure to analytics. On success it publishes a
 * SocialLoginCompleted event on the event bus before handing off to the base class. The login call
 * is wrapped in a chain of execution strategies: they show error popups, retry when offline,
 * ignore user cancellation and fall back to a contact-support popup for recoverable errors.
 * LoginToMailru logs failure analytics and rethrows, so the strategies still receive the
 * exception.
 */
using System;
using System.Threading.Tasks;
using SF.Common.Controllers.Infra;
using SF.Common.Logging;
using SF.Common.SocialNetwork;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Controllers;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Analytics;
using BRITEVEX.Contracts.Session;
using BRITEVEX.Mobile.SocialLogin.Controller;
using BRITEVEX.Mobile.SocialLogin.Mailru.Analytics;
using BRITEVEX.Mobile.SocialLogin.Mailru.Command;
using BRITEVEX.Social.User;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.Mobile.SocialLogin.Mailru;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.SocialLogin.API.Event;
using SocialNetwork.Features;
using ViewContext = SF.Common.View.ViewContext;
using Core;
using EventBus;

namespace BRITEVEX.Mobile.SocialLogin.Mailru.Controller
{
    public class MailruLoginController : SocialNetworkLoginController
    {
        private static readonly XLog.Logger Log = XLog.LogManager.Default.GetLogger(nameof(MailruLoginController));

        #region Initialization

        public MailruLoginController(
            UIFactory uiFactory,
            IOverlayFactory overlayFactory,
            ISocialNetworkSettings socialSettings,
            ViewContext.Factory viewContextFactory,
            ICommandFactory commandFactory,
            IExecutionStrategies executionStrategies,
            SlotomaniaAnalytics analytics,
            ISocialNetworkProfileMutator networkProfileMutator,
            GenericCommandProxy commandProxy,
            IEventBusPublisher eventBusPublisher)
            : base(uiFactory,
                overlayFactory,
                socialSettings,
                viewContextFactory,
                commandFactory,
                executionStrategies,
                networkProfileMutator,
                commandProxy)
        {
            _analytics = analytics;
            _eventBusPublisher = eventBusPublisher;
        }

        #endregion

        #region Analytics

        /// <summary>
        /// The loading-start event is logged before the base hook runs.
        /// </summary>
        protected override void OnLoginStarted()
        {
            _analytics.LogEvent(MailruLoginEvents.LoadingLoginStartedEvent());
            base.OnLoginStarted();
        }

        /// <summary>
        /// Analytics and the bus event are sent before base.OnLoginFinished, so subscribers receive
        /// LoginMode.Mailru and the user before the base class does its own handling.
        /// </summary>
        protected override void OnLoginFinished(SocialNetworkUser socialUserInfo)
        {
            _analytics.LogEvent(MailruLoginEvents.LoadingLoginSucceededEvent());
            _eventBusPublisher.Publish<SocialLoginEvent>("BRITEVEX.SocialLogin", "SocialLoginCompleted",
                new SocialLoginEvent(LoginMode.Mailru, socialUserInfo));

            base.OnLoginFinished(socialUserInfo);
        }

        #endregion

        /// <summary>
        /// A SocialNetworkLoginException shows the error popup. A SocialNetworkException shows the
        /// popup only for Service errors and is ignored, giving a null result, when Cancelled.
        /// No-internet failures go to a retry popup built with the controller's ViewContext and
        /// StopToken. Recoverable errors go to the contact-support handler.
        /// </summary>
        protected override Task<SocialNetworkUser> TryLoginToSocialNetwork()
        {
            return Core.Utils.Exec.AsyncBlock(LoginToMailru)
                .With(func => ExecutionStrategies.ExecuteOnException<SocialNetworkLoginException, SocialNetworkUser>(func,
                        ShowErrorPopupOnSocialNetworkError))
                .With(func => ExecutionStrategies.ExecuteOnException<SocialNetworkException, SocialNetworkUser>(func,
                        ShowErrorPopupOnSocialNetworkError,
                        ex => ex.ErrorType == SocialErrorType.Service))
                .With(func => ExecutionStrategies.RetryIfNoInternetWithPopup(func, ViewContext, null,
                    StopToken))
                .With(func => ExecutionStrategies.IgnoreException<SocialNetworkException, SocialNetworkUser>(func, null,
                    ex => ex.ErrorType == SocialErrorType.Cancelled))
                .With(func =>
                    ExecutionStrategies.ExecuteOnRecoverableException<SocialNetworkUser>(func,
                        ShowContactSupportOnRecoverableError))
                .Build();
        }

        /// <summary>
        /// Adds a warning log before delegating to the base popup, so recoverable failures are
        /// recorded here as well as shown to the user.
        /// </summary>
        protected override Task ShowContactSupportOnRecoverableError()
        {
            Log.Warn(LogCategory.Social | LogCategory.Api | LogCategory.ThirdParty,
                "User login to Mailru failed!");

            return base.ShowContactSupportOnRecoverableError();
        }

        private async Task<SocialNetworkUser> LoginToMailru()
        {
            try
            {
                return await CommandFactory.Get<ILoginToMailruCommand>().Login();
            }
            catch (SocialNetworkLoginException)
            {
                // Caught first and logged as a failure ahead of the broader SocialNetworkException
                // handler below.
                _analytics.LogEvent(MailruLoginEvents.LoadingLoginFailedEvent());
                throw;
            }
            catch (SocialNetworkException ex)
            {
                if (ex.ErrorType != SocialErrorType.Cancelled)
                {
                    _analytics.LogEvent(MailruLoginEvents.LoadingLoginFailedEvent());
                }
                throw;
            }
            catch
            {
                _analytics.LogEvent(MailruLoginEvents.LoadingLoginFailedEvent());
                throw;
            }
        }

        private readonly SlotomaniaAnalytics _analytics;
        private readonly IEventBusPublisher _eventBusPublisher;
    }
}
