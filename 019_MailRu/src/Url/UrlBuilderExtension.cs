/*
 * Fluent helpers on UrlBuilder for optional parameters, for the fields every API call carries, and
 * for signing. Signing runs through WithAction, so it hashes only the parameters present at that
 * point in the chain; anything added later is not covered by the signature.
 */
using System;

namespace MailRu.Url
{
    internal static class UrlBuilderExtension
    {
        public static UrlBuilder WithNotNullParam(this UrlBuilder @this, string key, string value)
        {
            // Null skips the parameter entirely, while an empty string is still added.
            return value == null ? @this : @this.WithParam(key, value);
        }

        public static UrlBuilder WithFriendExt(this UrlBuilder @this, FriendsExt ext)
        {
            return @this.WithParam(QueryParamNames.Ext, ((int)ext).ToString());
        }

        public static UrlBuilder WithServer2ServerSignature(this UrlBuilder @this, string secret)
        {
            // Adds secure=1 before signing, so that flag is part of the hashed string.
            return @this.WithParam("secure", "1").WithAction(builder => SignUrlServer2Server(builder, secret));
        }

        public static UrlBuilder WithClient2ServerSignature(this UrlBuilder @this, string userId, string secret)
        {
            return @this.WithAction(builder => SignUrlClient2Server(builder, userId, secret));
        }

        public static UrlBuilder WithMandatoryFields(this UrlBuilder @this, string appId, string method, string token)
        {
            return @this.WithParam(QueryParamNames.AppId, appId).WithParam(QueryParamNames.MethodName, method).WithParam(QueryParamNames.SessionKey, token);
        }

        private static UrlBuilder SignUrlServer2Server(UrlBuilder builder, string secret)
        {
            var signature = (builder.BuildSortedQuery("") + secret).GetMd5Hash();
            return builder.WithParam(QueryParamNames.Signature, signature);
        }

        private static UrlBuilder SignUrlClient2Server(UrlBuilder builder, String userId, string secret)
        {
            // With app_id=1, method=m and session_key=t, the hashed text is the user id, then
            // app_id=1method=msession_key=t, then the secret.
            var signature = (userId + builder.BuildSortedQuery("") + secret).GetMd5Hash();
            return builder.WithParam(QueryParamNames.Signature, signature);
        }
    }
}
