/*
 * Builds analytics events for the Vkontakte login flow. The three login-screen factories go
 * through LoginEvent to make a VKONTAKTE_LOGIN event with an action and the caller's source, while
 * LoadingLoginEvent makes a LOADING event that carries only the action. VkontakteLoginController
 * logs the loading event when a login starts.
 */
using System.Collections.Generic;
using EventStreaming;

namespace BRITEVEX.Mobile.SocialLogin.Vkontakte.Analytics
{
	public static class VkontakteLoginEvents
	{
		private static class Actions
		{
			public const string LoginScreenProcessStarted = "LOGIN_SCREEN_PROCESS_STARTED";
			public const string LoginScreenSuccess = "LOGIN_SCREEN_SUCCESS";
			public const string LoginScreenDecline = "LOGIN_SCREEN_DECLINE";
			public const string LoginStarted = "LOGIN_VK";
		}

		private static class Events
		{
			public const string Login = "VKONTAKTE_LOGIN";
			public const string Loading = "LOADING";
		}

		public static EventStreamEvent LoginScreenStartedEvent(string source) =>
			LoginEvent(Actions.LoginScreenProcessStarted, source);

		public static EventStreamEvent LoginScreenSuccessEvent(string source) =>
			LoginEvent(Actions.LoginScreenSuccess, source);

		public static EventStreamEvent LoginScreenDeclineEvent(string source) =>
			LoginEvent(Actions.LoginScreenDecline, source);

		public static EventStreamEvent LoadingLoginEvent() =>
			CreateLoadingEvent(Actions.LoginStarted);

		/// <summary>
		/// Each event gets a new two-entry Fields array, keyed "action" then "source", and the
		/// source string is stored as given.
		/// </summary>
		private static EventStreamEvent LoginEvent(string action, string source) =>
			new EventStreamEvent(Events.Login)
			{
				Fields = new[]
				{
					new KeyValuePair<string, string>("action", action),
					new KeyValuePair<string, string>("source", source),
				}
			};

		/// <summary>
		/// Unlike LoginEvent, this adds no source field, and LoadingLoginEvent passes LOGIN_VK as
		/// the action.
		/// </summary>
		private static EventStreamEvent CreateLoadingEvent(string action) =>
			new EventStreamEvent(Events.Loading)
			{
				Fields = new[]
				{
					new KeyValuePair<string, string>("action", action),
				}
			};
	}
}
