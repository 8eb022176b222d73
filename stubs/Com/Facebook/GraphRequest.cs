// Stand-in for Com.Facebook.GraphRequest, GraphResponse and HttpMethod (Facebook Android SDK): a request runs off the
// calling thread and is answered by the Graph stand-in (FacebookSdkStandIn) from what was given to it.
using System.Threading.Tasks;

namespace Com.Facebook
{
    public enum HttpMethod
    {
        Get,
        Post,
        Delete
    }

    public class GraphRequest : Java.Lang.Object
    {
        readonly ICallback _callback;
        readonly IGraphJSONObjectCallback _objectCallback;
        readonly IGraphJSONArrayCallback _arrayCallback;

        public GraphRequest(AccessToken accessToken, string graphPath, Android.OS.Bundle parameters, HttpMethod httpMethod, ICallback callback)
        {
            AccessToken = accessToken;
            GraphPath = graphPath;
            Parameters = parameters ?? new Android.OS.Bundle();
            HttpMethod = httpMethod;
            _callback = callback;
        }

        GraphRequest(AccessToken accessToken, string graphPath, IGraphJSONObjectCallback objectCallback, IGraphJSONArrayCallback arrayCallback)
            : this(accessToken, graphPath, null, HttpMethod.Get, null)
        {
            _objectCallback = objectCallback;
            _arrayCallback = arrayCallback;
        }

        public static GraphRequest NewMeRequest(AccessToken accessToken, IGraphJSONObjectCallback callback) => new GraphRequest(accessToken, "me", callback, null);
        public static GraphRequest NewMyFriendsRequest(AccessToken accessToken, IGraphJSONArrayCallback callback) => new GraphRequest(accessToken, "me/friends", null, callback);
        public static GraphRequest NewGraphPathRequest(AccessToken accessToken, string graphPath, ICallback callback) => new GraphRequest(accessToken, graphPath, null, HttpMethod.Get, callback);

        public AccessToken AccessToken { get; }
        public string GraphPath { get; }
        public HttpMethod HttpMethod { get; }
        public Android.OS.Bundle Parameters { get; set; }
        public string Version { get; set; }

        public void ExecuteAsync()
        {
            // The callback runs on the thread-pool thread that built the answer, and nothing is
            // returned to wait on. The SDK instead returns an async task and calls back on the
            // main thread.
            Task.Run(() =>
            {
                var response = FacebookSdkStandIn.Answer(this);
                if (_objectCallback != null) _objectCallback.OnCompleted(response.JSONObject, response);
                else if (_arrayCallback != null) _arrayCallback.OnCompleted(response.JSONObject?.OptJSONArray("data"), response);
                else _callback?.OnCompleted(response);
            });
        }

        public interface ICallback
        {
            void OnCompleted(GraphResponse response);
        }

        public interface IGraphJSONObjectCallback
        {
            void OnCompleted(Org.Json.JSONObject obj, GraphResponse response);
        }

        public interface IGraphJSONArrayCallback
        {
            void OnCompleted(Org.Json.JSONArray array, GraphResponse response);
        }
    }

    public class GraphResponse : Java.Lang.Object
    {
        GraphResponse(GraphRequest request, Org.Json.JSONObject json, FacebookRequestError error)
        {
            Request = request;
            JSONObject = json;
            Error = error;
            RawResponse = json?.ToString();
        }

        internal static GraphResponse Of(GraphRequest request, Org.Json.JSONObject json) => new GraphResponse(request, json, null);

        internal static GraphResponse Failure(GraphRequest request, int code, string message, FacebookRequestError.Category category) =>
            new GraphResponse(request, null, new FacebookRequestError(code, message, category));

        public GraphRequest Request { get; }
        public Org.Json.JSONObject JSONObject { get; }
        public FacebookRequestError Error { get; }
        public string RawResponse { get; }
    }
}
