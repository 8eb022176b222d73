/*
 * Builds the analytics events for the Odnoklassniki login flow, to be sent through the event
 * stream. The three screen methods differ only in the action constant they pass to LoginEvent,
 * which files the event under the login event name with an action field and a source field.
 * LoadingLoginEvent goes through CreateLoadingEvent instead, so its event is filed under the
 * loading event name and carries only an action field, with no source.
 */
using System.Collections.Generic;
using EventStreaming;

namespace BRITEVEX.Mobile.SocialLogin.Odnoklassniki.Analytics
{
    public static class OdnoklassnikiLoginEvents
    {
        /// <summary>
        /// Event names and action values are private, so callers can only produce the name and
        /// action pairs that the public factory methods expose.
        /// </summary>
        private static class Events
        {
            public const string Login = "ODNOKLASSNIKI_LOGIN";
            public const string Loading = "LOADING";
        }

        private static class Actions
        {
            public const string LoginScreenProcessStarted = "LOGIN_SCREEN_PROCESS_STARTED";
            public const string LoginScreenSuccess = "LOGIN_SCREEN_SUCCESS";
            public const string LoginScreenDecline = "LOGIN_SCREEN_DECLINE";
            public const string LoginStarted = "LOGIN_OD";

        }

        public static EventStreamEvent LoginScreenStartedEvent(string source)
        {
            return LoginEvent(Actions.LoginScreenProcessStarted, source);
        }

        public static EventStreamEvent LoginScreenSuccessEvent(string source)
        {
            return LoginEvent(Actions.LoginScreenSuccess, source);
        }

        public static EventStreamEvent LoginScreenDeclineEvent(string source)
        {
            return LoginEvent(Actions.LoginScreenDecline, source);
        }

        public static EventStreamEvent LoadingLoginEvent()
        {
            return CreateLoadingEvent(Actions.LoginStarted);
        }

        /// <summary>
        /// The source string goes into its field as given; a null or empty source is neither
        /// replaced nor rejected here.
        /// </summary>
        private static EventStreamEvent LoginEvent(string action, string source)
        {
            return new EventStreamEvent(Events.Login)
            {
                Fields = new[]
                {
                    new KeyValuePair<string, string>("action", action),
                    new KeyValuePair<string, string>("source", source)
                }
            };
        }

        private static EventStreamEvent CreateLoadingEvent(string action)
        {
            return new EventStreamEvent(Events.Loading)
            {
                Fields = new[]
                {
                    new KeyValuePair<string, string>("action", action)
                }
            };
        }
    }
}
