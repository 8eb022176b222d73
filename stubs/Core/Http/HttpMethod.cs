// Stand-in for the framework's Core.Http.HttpMethod (no part declares it): the verbs RpcAddress values
// name.
namespace Core.Http
{
    public enum HttpMethod
    {
        Get,
        Post,
        Put,
        // The same verbs as some callers spell them.
        GET = Get,
        POST = Post,
        /// <summary>A POST (125/AlbumRecompletion's preview call).</summary>
        xpost = Post
    }
}
