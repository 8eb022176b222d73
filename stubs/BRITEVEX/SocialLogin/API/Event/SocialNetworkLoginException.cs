// Stand-in for the framework's social login failure (BRITEVEX.SocialLogin.API.Event.SocialNetworkLoginException): the
// network refused the sign-in; the login controllers answer it with the network-problem popup. It is a kind of the
// shared login failure (BRITEVEX.Shared.Login.SocialNetworkLoginException), which the start-up login handles.
using System;

namespace BRITEVEX.SocialLogin.API.Event
{
    public class SocialNetworkLoginException : BRITEVEX.Shared.Login.SocialNetworkLoginException
    {
        public SocialNetworkLoginException(string message, Exception innerException = null)
            : base(message, innerException)
        {
        }
    }
}
