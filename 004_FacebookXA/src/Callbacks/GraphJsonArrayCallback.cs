/*
 * Completes a task when a Graph request that returns a JSON array finishes, pairing the array with
 * the full response so callers can also read the raw text. An exception derived from the response
 * faults the task; otherwise the pair becomes the result. It uses Set rather than TrySet, so it
 * expects a single completion call.
 */
using Facebook.Common.Exceptions;
using System.Threading.Tasks;
using Com.Facebook;
using Org.Json;

namespace Facebook.XA.Callbacks
{
	public class GraphJsonArrayCallback : Java.Lang.Object, GraphRequest.IGraphJSONArrayCallback, IFacebookCallback<System.Tuple<JSONArray, GraphResponse>>
	{
		private readonly TaskCompletionSource<System.Tuple<JSONArray, GraphResponse>> _tcs
			= new TaskCompletionSource<System.Tuple<JSONArray, GraphResponse>>();

		public void OnCompleted(JSONArray array, GraphResponse response)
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
                    _tcs.SetResult(new System.Tuple<JSONArray, GraphResponse>(array, response));
				}
				catch (System.Exception internalEx)
				{
					_tcs.SetException(internalEx);
				}
			}
		}

		public Task<System.Tuple<JSONArray, GraphResponse>> Result => _tcs.Task;
	}
}
