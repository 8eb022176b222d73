/*
 * Contract for building the registration body on demand.
 */
using BRITEVEX.Mobile.Authentication.AppleSignIn.Registration.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.AppleSignIn.Registration.Model
{
    public interface IAppleSignInRegisterRequestFactory
    {
        RegisterRequest Create();
    }
}
