/*
 * Turns a plain Graph request callback into a task of the raw GraphResponse, faulting it when the
 * response yields an exception; callers then read JSONObject or RawResponse from the result.
 */
using System.Threading.Tasks;
using Com.Facebook;

namespace Facebook.XA.Callbacks
{
	public class GraphResponseCallback : Java.Lang.Object, GraphRequest.ICallback, IFacebookCallback<GraphResponse>
	{
		private readonly TaskCompletionSource<GraphResponse> _tcs = new TaskCompletionSource<GraphResponse>();
		public void OnCompleted(GraphResponse response)
		{
			var ex = response.GetExceptionFromResponse();
			if (ex != null)
			{
				_tcs.SetException(ex);
			}
			else
			{
                _tcs.SetResult(response);
			}
		}

		public Task<GraphResponse> Result => _tcs.Task;
	}
}
