/*
 * Wraps another IVkontakteSdk so that each asynchronous call is started on a given TaskScheduler,
 * such as one bound to a particular thread. Every operation is queued through one TaskFactory and
 * the resulting nested task is unwrapped, so callers get a task that completes when the inner
 * operation does. GetCurrentSession runs on the caller's thread, and the dialog events are
 * forwarded to the wrapped instance.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Vkontakte.DTOs.Input;
using Vkontakte.DTOs.Output;

namespace Vkontakte
{
	public class VkontakteActiveObjectDecorator : IVkontakteSdk
	{
		private readonly TaskFactory _taskFactory;
		private readonly IVkontakteSdk _vkontakte;

		public VkontakteActiveObjectDecorator(IVkontakteSdk vkontakte, TaskScheduler taskScheduler)
		{
			_vkontakte = vkontakte;
			// HideScheduler makes TaskScheduler.Current report the default scheduler inside the
			// started delegate, so tasks started by the inner SDK do not implicitly queue onto the
			// given scheduler. DenyChildAttach keeps such tasks from attaching as children.
			_taskFactory = new TaskFactory(CancellationToken.None,
				TaskCreationOptions.DenyChildAttach | TaskCreationOptions.HideScheduler,
				TaskContinuationOptions.DenyChildAttach | TaskContinuationOptions.HideScheduler, taskScheduler);
		}

		public event Func<Task> DialogOpened
		{
			add { _vkontakte.DialogOpened += value; }
			remove { _vkontakte.DialogOpened -= value; }
		}

		public event Func<Task> DialogClosed
		{
			add { _vkontakte.DialogClosed += value; }
			remove { _vkontakte.DialogClosed -= value; }
		}

		public Task<UserSession> Login(VkontaktePermissions vkontaktePermissions)
		{
			return StartNewAndUnwrap(() => _vkontakte.Login(vkontaktePermissions));
		}

		public Task Logout()
		{
			return StartNewAndUnwrap(() => _vkontakte.Logout());
		}

		public Task<User> GetCurrentUser()
		{
			return StartNewAndUnwrap(() => _vkontakte.GetCurrentUser());
		}

		public UserSession GetCurrentSession()
		{
			return _vkontakte.GetCurrentSession();
		}

		public Task<User> GetUserById(long userId)
		{
			return StartNewAndUnwrap(() => _vkontakte.GetUserById(userId));
		}

		public Task<List<User>> GetUsersByIds(IEnumerable<long> userIds)
		{
			return StartNewAndUnwrap(() => _vkontakte.GetUsersByIds(userIds));
		}

		public Task<UserProfile> GetCurrentUserProfile()
		{
			return StartNewAndUnwrap(() => _vkontakte.GetCurrentUserProfile());
		}

		public Task<List<Friend>> GetCurrentUserFriends()
		{
			return StartNewAndUnwrap(() => _vkontakte.GetCurrentUserFriends());
		}

		public Task<List<MinUser>> GetInvitableFriends()
		{
			return StartNewAndUnwrap(() => _vkontakte.GetInvitableFriends());
		}

		public Task<VkontaktePermissions> GetCurrentUserPermissions()
		{
			return StartNewAndUnwrap(() => _vkontakte.GetCurrentUserPermissions());
		}

		public Task PostToWall(string message, string link)
		{
			return StartNewAndUnwrap(() => _vkontakte.PostToWall(message, link));
		}

		/// <summary>
		/// StartNew returns a Task&lt;Task&lt;T&gt;&gt; that completes once the delegate returns
		/// its task. Unwrap yields a task that completes with the inner task's result or fault.
		/// </summary>
		private Task<T> StartNewAndUnwrap<T>(Func<Task<T>> action)
		{
			return _taskFactory.StartNew(action).Unwrap();
		}

		private Task StartNewAndUnwrap(Func<Task> action)
		{
			return _taskFactory.StartNew(action).Unwrap();
		}
	}
}
