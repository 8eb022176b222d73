// Stand-in for the framework's social login failure (BRITEVEX.SocialLogin.API.Event.SocialNetworkLoginException): the
// network refused the sign-in; the login controllers answer it with the network-problem popup.
using System;

namespace BRITEVEX.SocialLogin.API.Event
{
    public class SocialNetworkLoginException : Exception
    {
        public SocialNetworkLoginException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
