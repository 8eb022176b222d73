/*
 * Completes a task when a Graph request returning a JSON object finishes, delivering the object
 * together with its full response. If the response yields an exception the task faults with it;
 * otherwise the pair becomes the result. Set rather than TrySet is used, so the callback expects
 * to be invoked once.
 */
using Facebook.Common.Exceptions;
using System.Threading.Tasks;
using Com.Facebook;
using Org.Json;

namespace Facebook.XA.Callbacks
{
    public class GraphJsonObjectCallback : Java.Lang.Object, GraphRequest.IGraphJSONObjectCallback, IFacebookCallback<System.Tuple<JSONObject, GraphResponse>>
	{
		private readonly TaskCompletionSource<System.Tuple<JSONObject, GraphResponse>> _tcs
			= new TaskCompletionSource<System.Tuple<JSONObject, GraphResponse>>();

		public void OnCompleted(JSONObject obj, GraphResponse response)
		{
			var ex = response.GetExceptionFromResponse();
			if (ex != null)
			{
				_tcs.SetException(ex);
			}
			else
			{
                try
				{
                    // Setting the result sits inside a try so that an exception from it is routed
                    // to the same task.
                    _tcs.SetResult(new System.Tuple<JSONObject, GraphResponse>(obj, response));
				}
				catch (System.Exception internalEx)
				{
					_tcs.SetException(internalEx);
				}
			}
		}

		public Task<System.Tuple<JSONObject, GraphResponse>> Result => _tcs.Task;
	}
}
