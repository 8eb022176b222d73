/*
 * Wraps another authentication flow and reports analytics around it. It logs a login-request event
 * tagged with the target social platform, awaits the wrapped flow, then logs a login-response
 * event and returns the wrapped result unchanged. Both events join the same "loading" funnel and
 * timer. If the wrapped flow throws, the exception passes through and no response event is logged.
 */
using System.Threading;
using System.Threading.Tasks;
using SF.Common.Logging;
using BRITEVEX.Analytics;
using BRITEVEX.Analytics.EventStreaming.Events;
using BRITEVEX.Authentication.Login;
using BRITEVEX.Authentication.Login.Model;
using BRITEVEX.Authentication.Model;
using BRITEVEX.Authentication.Registration;
using XLog;

namespace BRITEVEX.Authentication.Flow
{
    public class AnalyticsAuthenticationFlow : IAuthenticationFlow
    {
        private static readonly Logger Log = LogManager.Default.GetLogger(nameof(AnalyticsAuthenticationFlow));
        
        private readonly RenvatraAnalytics _analytics;
        private readonly IAuthenticationFlow _authenticationFlow;
        private readonly ITargetLoginModeProvider _targetLoginModeProvider;

        public AnalyticsAuthenticationFlow(
            RenvatraAnalytics analytics, 
            IAuthenticationFlow authenticationFlow, 
            ITargetLoginModeProvider targetLoginModeProvider)
        {
            _analytics = analytics;
            _authenticationFlow = authenticationFlow;
            _targetLoginModeProvider = targetLoginModeProvider;
        }

        public async Task<LoginSession> Authenticate(IRegistrationService registrationService, CancellationToken token = default)
        {
            Log.Debug(LogCategory.Application | LogCategory.Social, "login_request_sent event is sent to ES.");
            // The platform name is read from the target login mode at call time, so it reflects
            // whatever mode the provider holds when authentication starts.
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(ES.LoginRequestSentEvent(_targetLoginModeProvider.TargetLoginMode.SocialPlatform.ToString()))
                    .ApplyFunnel("loading")
                    .ApplyTimer("loading")
                    .Build()
            );
            
            var result = await _authenticationFlow.Authenticate(registrationService, token);

            Log.Debug(LogCategory.Application | LogCategory.Social, "login_response_received event is sent to ES.");
            // Reached only after the wrapped flow succeeds. The shared funnel and timer name pairs
            // this event with the request event sent above.
            _analytics.LogEvent(
                _analytics.CreateEventBuilder(ES.Event("LOGIN_RESPONSE_RECEIVED"))
                    .ApplyFunnel("loading")
                    .ApplyTimer("loading")
                    .Build()
            );

            return result;
        }
    }
}
