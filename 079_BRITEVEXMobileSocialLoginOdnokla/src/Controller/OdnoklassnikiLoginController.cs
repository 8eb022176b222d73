/*
 * Drives an Odnoklassniki login within the shared social-network login controller flow.
 * OnInitialize builds a wrapped login operation once, around LoginToOdnoklassniki, which fetches
 * the login command and calls it. TryLoginToSocialNetwork turns that wrapper into a task on each
 * call. OnLoginFinished publishes a completion event on the event bus before the base handling
 * runs.
 */
using System.Threading.Tasks;
using SF.Common.UI.ViewContext;
using SF.Common.Utils;
using SF.Common.View;
using BRITEVEX.AutofacExtensions.Factories;
using BRITEVEX.Contracts.Settings;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Mobile.SocialLogin.Controller;
using BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Command;
using BRITEVEX.Social.User;
using BRITEVEX.Analytics;
using BRITEVEX.SocialLogin.API.Controller;
using SF.Common.Logging;
using BRITEVEX.SocialLogin.API.Event;
using BRITEVEX.Contracts.Session;
using Core.Utils;
using Core;
using SF.Common.SocialNetwork;
using SF.Common.Logging.Stopwatch;
using EventBus;
using SocialNetwork.Features;

namespace BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Controller
{
    public class OdnoklassnikiLoginController : SocialNetworkLoginController
    {
        private readonly SlotomaniaAnalytics _analytics;
        private readonly IEventBusPublisher _eventBusPublisher;

        private ExecBuilder<SocialNetworkUser> _loginToOdnoklassnikiStrategy;
        
        public OdnoklassnikiLoginController(UIFactory uiFactory, IOverlayFactory overlayFactory, ISocialNetworkSettings socialSettings, ViewContext.Factory viewContextFactory, ICommandFactory commandFactory, IExecutionStrategies executionStrategies, ISocialNetworkProfileMutator networkProfileMutator, SlotomaniaAnalytics analytics, GenericCommandProxy commandProxy, IEventBusPublisher eventBusPublisher)
            : base(uiFactory, overlayFactory, socialSettings, viewContextFactory, commandFactory, executionStrategies, networkProfileMutator, commandProxy)
        {
            _analytics = analytics;
            _eventBusPublisher = eventBusPublisher;
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            
            // The wrapper is built after base.OnInitialize. Until OnInitialize has run, the field
            // is still null for TryLoginToSocialNetwork.
            _loginToOdnoklassnikiStrategy = Exec.AsyncBlock<SocialNetworkUser>(LoginToOdnoklassniki)

                .With(
                function => ExecutionStrategies.ExecuteOnException<SocialNetworkLoginException, SocialNetworkUser>(
                    function,
                    ShowErrorPopupOnSocialNetworkError)
            )
                .With(
                function => ExecutionStrategies.ExecuteOnException<SocialNetworkException, SocialNetworkUser>(
                    function,
                    ShowErrorPopupOnSocialNetworkError,
                    ex => ex.ErrorType == SocialErrorType.Processed)
            )

                .With(
                func => ExecutionStrategies.RetryIfNoInternetWithPopup(func, ViewContext, default(SocialNetworkUser), StopToken))
                .With(
                func => ExecutionStrategies.IgnoreException<SocialNetworkException, SocialNetworkUser>(
                    func,
                    null,
                    ex => ex.ErrorType == SocialErrorType.LoginCanceledByUser)
            )

                .With(
                func => ExecutionStrategies.ExecuteOnRecoverableException(
                        func,
                        ShowContactSupportOnRecoverableError,
                        default(SocialNetworkUser))
            );

        }

        protected override void OnLoginFinished(SocialNetworkUser loggedInUser)
        {
            // Publishing before the base call lets event-bus subscribers receive the Odnoklassniki
            // login and its user ahead of whatever the base class does next.
            _eventBusPublisher.Publish("BRITEVEX.SocialLogin", "SocialLoginCompleted", new SocialLoginEvent(LoginMode.Odnoklassniki, loggedInUser));
            base.OnLoginFinished(loggedInUser);
        }

        protected override Task<SocialNetworkUser> TryLoginToSocialNetwork()
        {
            return _loginToOdnoklassnikiStrategy.Build();
        }

        private Task<SocialNetworkUser> LoginToOdnoklassniki()
        {
            return CommandFactory
                .Get<ILoginToOdnoklassnikiCommand>()
                .Login();
        }
    }
}
