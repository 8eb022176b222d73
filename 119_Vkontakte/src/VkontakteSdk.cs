/*
 * Implements the SDK: it logs in through OAuthAuthorizer, keeps the resulting session in the
 * supplied session storage keyed by app id, and makes API calls through VkontakteClient with the
 * stored access token. Each API method goes through ExecuteWithSilentRelogin, which retries after
 * a fresh login whenever the call reports an authorization failure. Logins are serialized by a
 * semaphore and raise DialogOpened and DialogClosed around the browser dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading;
using System.Threading.Tasks;
using Browser.Ng;
using Vkontakte.Api;
using Vkontakte.DTOs.Input;
using Vkontakte.DTOs.Output;
using Vkontakte.Exceptions;
using Vkontakte.Services;

namespace Vkontakte
{
	public sealed class VkontakteSdk : IVkontakteSdk, IDisposable
	{
		internal OAuthAuthorizer Authorizer;
		internal IVkontakteClient VkontakteClient;
		private readonly IVkontakteSettings _settings;
		private readonly ISessionStorage<UserSession> _sessionStorage;
		private readonly SemaphoreSlim _semaphoreSlim;

		public VkontakteSdk(IVkontakteSettings settings, IBrowserPlatformServices browserPlatformServices,
			ISessionStorage<UserSession> sessionStorage, Func<HttpClient> getHttpClient)
		{
			_settings = settings;
			_sessionStorage = sessionStorage;
			VkontakteClient = new VkontakteClient(new HttpGetClient(getHttpClient));
			Authorizer = new OAuthAuthorizer(browserPlatformServices, _settings);
			_semaphoreSlim = new SemaphoreSlim(1);
		}

		public event Func<Task> DialogOpened;
		public event Func<Task> DialogClosed;

		public async Task<UserSession> Login(VkontaktePermissions vkontaktePermissions)
		{
			// Only one login dialog runs at a time; concurrent relogins from several API calls
			// queue here.
			await _semaphoreSlim.WaitAsync();
			try
			{
				var result = await OpenDialog(() => Authorizer.Login(vkontaktePermissions));
				// A failed dialog yields NullSession, which is turned into an exception and never
				// saved.
				if (result.Equals(UserSession.NullSession))
					throw new UserAuthorizationFailedException("Auth failed.");
				_sessionStorage.Save(result);
				return result;
			}
			finally
			{
				_semaphoreSlim.Release();
			}
		}

		public async Task Logout()
		{
			// Not serialized with Login; cookies are cleared before the stored session is removed.
			await Authorizer.Logout();
			_sessionStorage.Remove(_settings.AppId);
		}

		public async Task<User> GetCurrentUser()
		{
			var response = await ExecuteWithSilentRelogin(
				userSession => VkontakteClient.GetUsers(userSession.AccessToken, null));
			// First throws InvalidOperationException if the returned list is empty.
			return response.Data.First();
		}

		public UserSession GetCurrentSession()
		{
			return _sessionStorage.TryLoad(_settings.AppId);
		}

		public async Task<User> GetUserById(long userId)
		{
			var response = await ExecuteWithSilentRelogin(
				userSession => VkontakteClient.GetUsers(userSession.AccessToken, new List<long> {userId}));
			return response.Data.First();
		}

		public async Task<List<User>> GetUsersByIds(IEnumerable<long> userIds)
		{
			var response = await ExecuteWithSilentRelogin(
				userSession => VkontakteClient.GetUsers(userSession.AccessToken, userIds.ToList()));
			return response.Data;
		}

		public async Task<UserProfile> GetCurrentUserProfile()
		{
			var response = await ExecuteWithSilentRelogin(userSession => VkontakteClient.GetProfileInfo(userSession.AccessToken));
			return response.Data;
		}

		public async Task<List<Friend>> GetCurrentUserFriends()
		{
			var response = await ExecuteWithSilentRelogin(userSession => VkontakteClient.GetFriends(userSession.AccessToken));
			return response.Data.Items;
		}

		public async Task<List<MinUser>> GetInvitableFriends()
		{
			var response = await ExecuteWithSilentRelogin(
				userSession => VkontakteClient.GetFriendsList(userSession.AccessToken, 5000, null, RequestType.Request));
			return response.Data.Items;
		}

		public async Task<VkontaktePermissions> GetCurrentUserPermissions()
		{
			var response = await ExecuteWithSilentRelogin(userSession => VkontakteClient.GetAppPermisions(userSession.AccessToken));
			return response.Data;
		}

		public async Task PostToWall(string message, string link)
		{
			await ExecuteWithSilentRelogin(
				userSession =>
					VkontakteClient.Post(userSession.AccessToken, message, link, null, false, false, null, null, false, null,
						null, null, null, null));
		}

		private async Task<T> OpenDialog<T>(Func<Task<T>> func)
		{
			try
			{
				// Invoking a multicast Func<Task> returns only the last handler's task, so only
				// that one is awaited.
				if (DialogOpened != null)
					await DialogOpened();

				return await func();
			}
			finally
			{
				// Raised in finally, so it also fires when the login or DialogOpened fails.
				if (DialogClosed != null)
					await DialogClosed();
			}
		}

		private async Task<Response<T>> ExecuteWithSilentRelogin<T>(Func<UserSession, Task<Response<T>>> func)
		{
			// Checked once up front: without a stored session no relogin is attempted and the call
			// fails immediately.
			var session = LoadUserSession();
			if (session.Equals(UserSession.NullSession))
				throw new UserAuthorizationFailedException("Not logged in.");

			while (true)
			{
				try
				{
					// Reloaded on each pass so a retry uses the token saved by the relogin.
					var unpackedSession = LoadUserSession();
					var result = await func(unpackedSession);
					ThrowIfError(result);
					return result;
				}
				catch (UserAuthorizationFailedException)
				{
					// Logs in again with the permissions of the session found at the start. If
					// Login itself throws, the exception leaves the loop, which otherwise ends
					// only on success or on a non-authorization exception.
					await Login(session.VkontaktePermissions);
				}
			}
		}

		private UserSession LoadUserSession()
		{
			return _sessionStorage.TryLoad(_settings.AppId) ?? UserSession.NullSession;
		}

		/// <summary>
		/// Turns an error in the response body into an exception via VkontakteException.Create.
		/// When that exception is a UserAuthorizationFailedException, the caller's retry loop logs
		/// in again.
		/// </summary>
		private static void ThrowIfError<T>(Response<T> response)
		{
			if (response.Error != null)
				throw VkontakteException.Create(response.Error.Code, response.Error.Message);
		}

		public void Dispose()
		{
			// Only the semaphore is owned here; the HTTP client factory and the session storage
			// are left to the caller.
			_semaphoreSlim.Dispose();
		}
	}
}
