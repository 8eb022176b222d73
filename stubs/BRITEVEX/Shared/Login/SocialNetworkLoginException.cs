// Stand-in for the framework's shared login failure (BRITEVEX.Shared.Login.SocialNetworkLoginException): a social
// network refused the sign-in; the login controllers answer it with the network-problem handling. The social login
// API's failure (BRITEVEX.SocialLogin.API.Event.SocialNetworkLoginException) is one of these.
using System;

namespace BRITEVEX.Shared.Login
{
    public class SocialNetworkLoginException : Exception
    {
        public SocialNetworkLoginException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
