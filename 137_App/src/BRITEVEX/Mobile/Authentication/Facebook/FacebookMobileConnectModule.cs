using BRITEVEX.Authentication.Facebook;

namespace BRITEVEX.Mobile.Authentication.Facebook
{
    /// <summary>
    /// The mobile Facebook connect: 032's FacebookConnectModule (the connect service, flow and response processor)
    /// over 070's connect call, which FacebookMobileAuthenticationModule registers.
    /// </summary>
    public class FacebookMobileConnectModule : FacebookConnectModule
    {
    }
}
