/*
 * Builds the registration body from the shared register-data holder.
 */
using SF.Common.Network;
using BRITEVEX.Mobile.Authentication.AppleSignIn.Registration.Model.Dto;
using BRITEVEX.Mobile.Authentication.AppleSignIn.Model;

namespace BRITEVEX.Mobile.Authentication.AppleSignIn.Registration.Model
{
    public class AppleSignInRegisterRequestFactory : IAppleSignInRegisterRequestFactory
    {
        private readonly IAppleSignInRegisterDataProvider _registerDataProvider;

        public AppleSignInRegisterRequestFactory(IAppleSignInRegisterDataProvider registerDataProvider)
        {
            _registerDataProvider = registerDataProvider;
        }

        /// <summary>
        /// Values are read at Create time. Tokens are copied unchanged, while first and last name
        /// pass through UnicodeEncoding.ToUnicodeString.
        /// </summary>
        public RegisterRequest Create() => new RegisterRequest
        {
            identityToken = _registerDataProvider.IdentityToken,
            authCode = _registerDataProvider.AuthCode,
            firstName = UnicodeEncoding.ToUnicodeString(_registerDataProvider.FirstName),
            lastName = UnicodeEncoding.ToUnicodeString(_registerDataProvider.LastName)
        };
    }
}
