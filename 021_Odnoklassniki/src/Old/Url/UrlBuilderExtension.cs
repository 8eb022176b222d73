/*
 * Computes the MD5-based request signatures that are added to URLs as sig or st.signature. Each
 * prehash is the signed parameters written as key=value with no separators, in key order, followed
 * by a secret. REST calls use the MD5 of the access token plus the private key as that secret,
 * while the wall-post widget uses the private key itself. The hardcoded parameter lists must match
 * what UriResolver puts into the URL.
 */
using System;
using Odnoklassniki.Utilities;

namespace Odnoklassniki.Old.Url
{
    [Obsolete("Should be replaced with correct not hardcoded implementation of signature calculator.")]
    internal static class UrlBuilderExtension
    {
        /// <summary>
        /// The session secret: the access token and the private key concatenated, then hashed with
        /// GetMd5Hash.
        /// </summary>
        private static string GetSecretKey(string accessToken, string secretKey)
        {
            return (accessToken + secretKey).GetMd5Hash();
        }

        public static UrlBuilder WithMandatoryFields(this UrlBuilder builder, string publicKey, string accessToken)
        {
            return builder.WithParam("application_key", publicKey)
                .WithParam("access_token", accessToken)
                .WithParam("format", "json");
        }

        public static UrlBuilder WithClient2ServerSignature(this UrlBuilder builder, string accessToken, string publicKey, string secretKey, string methodName)
        {
            // With public key K and method M, the prehash is application_key=Kformat=jsonmethod=M
            // followed by the session secret; access_token itself is not included.
            var prehash = "application_key=" + publicKey + "format=json" + "method=" + methodName +  GetSecretKey(accessToken, secretKey);
            var sig = prehash.GetMd5Hash();

            return builder.WithParam("sig", sig);
        }

        public static UrlBuilder WithClient2ServerSignature(this UrlBuilder builder, string accessToken, string secretKey, string publicKey, string permission, string methodName)
        {
            // ext_perm is placed between application_key and format to keep the prehash in key
            // order.
            var prehash = "application_key=" + publicKey + "ext_perm=" + permission + "format=json" + "method=" + methodName
                + GetSecretKey(accessToken, secretKey);
            var sig = prehash.GetMd5Hash();

            return builder.WithParam("sig", sig);
        }

        public static UrlBuilder WithClient2ServerGetUserFriendsSignature(this UrlBuilder builder, string accessToken,
            string publicKey, string secretKey, string methodName, string[] uids)
        {
            // fields uses the GetFields() text with its comma-space separators, and uids are
            // joined with plain commas, while the URL carries the uids joined with %2C.
            var prehash = "application_key=" + publicKey + "fields=" + UserFields.GetFields() + "format=json" + "method="
                + methodName + "uids=" + string.Join(",", uids) + GetSecretKey(accessToken, secretKey);
            var sig = prehash.GetMd5Hash();

            return builder.WithParam("sig", sig);
        }

        public static UrlBuilder GetPostToWallSecretKey(this UrlBuilder builder, string attachment, string secretKey, string returnUrl)
        {
            // st.attachment comes before st.return in key order, and the private key is appended
            // as it is, not hashed together with a token.
            var prehash = "st.attachment=" + attachment + "st.return=" + returnUrl + secretKey;
            var sig = prehash.GetMd5Hash();

            return builder.WithParam("st.signature", sig);
        }
    }
}
