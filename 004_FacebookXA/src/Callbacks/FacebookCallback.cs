/*
 * Adapts the SDK's generic success, cancel and error callback to a task of the expected Java
 * result type. Cancellation faults the task with FacebookUserCancelledException, errors are
 * translated through ToFacebookException, and success converts the Java object with JavaCast. The
 * Try methods make the first callback final and ignore later ones.
 */
using System.Threading.Tasks;
using Java.Lang;
using Android.Runtime;
using Com.Facebook;
using Facebook.Common.Exceptions;

namespace Facebook.XA.Callbacks
{
	public class FacebookCallback<TResult> : Java.Lang.Object, IFacebookCallback, IFacebookCallback<TResult>
		where TResult : Java.Lang.Object
	{
		private readonly TaskCompletionSource<TResult> _tcs = new TaskCompletionSource<TResult>();

		public void OnCancel()
		{
			_tcs.TrySetException(new FacebookUserCancelledException("Request canceled."));
		}

		public void OnError(Com.Facebook.FacebookException error)
		{
			_tcs.TrySetException(error.ToFacebookException());
		}

		public void OnSuccess(Java.Lang.Object result)
		{
			_tcs.TrySetResult(result.JavaCast<TResult>());
		}

		public Task<TResult> Result => _tcs.Task;
	}
}
