/*
 * Contract for building the connect body on demand.
 */
using BRITEVEX.Mobile.Authentication.AppleSignIn.Connect.Model.Dto;

namespace BRITEVEX.Mobile.Authentication.AppleSignIn.Connect.Model
{
    public interface IAppleSignInConnectRequestFactory
    {
        ConnectRequest Create(); 
    }
}
