// Stand-in for the framework's Core.Http.ContentType (no part declares it): the request content types that callers
// hand to the request conveyor.
namespace Core.Http
{
    public static class ContentType
    {
        public const string UrlEncoded = "application/x-www-form-urlencoded";
    }
}
