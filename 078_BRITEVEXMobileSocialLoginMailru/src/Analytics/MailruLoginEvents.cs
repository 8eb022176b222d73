/*
 * Builds analytics events for the Mailru login flow. There are three screen-level events named
 * MAILRU_LOGIN that carry an action and a caller-supplied source, and three loading events named
 * LOADING that carry only an action. Each public factory picks one constant from Actions and
 * delegates to one of the two private builders. Each builder returns a new event with its Fields
 * array filled in.
 */
using EventStreaming;
using System.Collections.Generic;

namespace BRITEVEX.Mobile.SocialLogin.Mailru.Analytics
{
    public static class MailruLoginEvents
    {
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

        public static EventStreamEvent LoadingLoginStartedEvent()
        {
            return CreateLoadingEvent(Actions.LoginStarted);
        }

        public static EventStreamEvent LoadingLoginSucceededEvent()
        {
            return CreateLoadingEvent(Actions.LoginSucceeded);
        }

        public static EventStreamEvent LoadingLoginFailedEvent()
        {
            return CreateLoadingEvent(Actions.LoginFailed);
        }

        /// <summary>
        /// The source is passed through as given, so a null source produces a "source" field with a
        /// null value rather than leaving the field out.
        /// </summary>
        private static EventStreamEvent LoginEvent(string action, string source)
        {
            return new EventStreamEvent(Events.Login)
            {
                Fields = new []
                {
                    new KeyValuePair<string, string>("action", action),
                    new KeyValuePair<string, string>("source", source),
                },
            };
        }

        /// <summary>
        /// Loading events carry a single "action" field and no source, so the two event kinds
        /// differ in field count as well as in event name.
        /// </summary>
        private static EventStreamEvent CreateLoadingEvent(string action)
        {
            return new EventStreamEvent(Events.Loading)
            {
                Fields = new KeyValuePair<string, string>[]
                {
                    new KeyValuePair<string, string>("action", action),
                },
            };
        }

        private static class Events
        {
            public const string Login = "MAILRU_LOGIN";
            public const string Loading = "LOADING";
        }

        private static class Actions
        {
            public const string LoginScreenProcessStarted = "LOGIN_SCREEN_PROCESS_STARTED";
            public const string LoginScreenSuccess = "LOGIN_SCREEN_SUCCESS";
            public const string LoginScreenDecline = "LOGIN_SCREEN_DECLINE";

            /// <summary>
            /// The loading actions share the LOGIN_MM prefix, and the _SUCCESS and _FAILED suffixes
            /// mark the outcome of the attempt.
            /// </summary>
            public const string LoginStarted = "LOGIN_MM";
            public const string LoginSucceeded = "LOGIN_MM_SUCCESS";
            public const string LoginFailed = "LOGIN_MM_FAILED";
        }
    }
}
