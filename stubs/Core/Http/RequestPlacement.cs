// Stand-in for the framework's Core.Http.RequestPlacement (no part declares it): where an RpcAddress
// puts the request's fields.
namespace Core.Http
{
    public enum RequestPlacement
    {
        /// <summary>The fields are the request's body (a GET sends them in the query string).</summary>
        Body,
        /// <summary>The fields go into the URL's query string.</summary>
        Url,
        Path,
        Query,
        /// <summary>As Url for a form request; a JSON request's object is its body.</summary>
        Header,
        /// <summary>The fields go into the URL's query string (a JSON request's object is its body).</summary>
        QueryString,
        /// <summary>The request's kind decides: a form request's fields go into the URL, a JSON request's object is its body.</summary>
        AutoDetect,
        /// <summary>The fields go into the URL's query string.</summary>
        UrlQuery
    }
}
