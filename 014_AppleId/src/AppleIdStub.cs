/*
 * Implements IAppleId for when sign-in is unavailable: IsAvailable is always false, Authenticate
 * always throws NotSupportedException, and no event is raised.
 */
using System;
using AppleId.Model;

namespace AppleId
{
    public class AppleIdStub : IAppleId
    {
        public bool IsAvailable => false;
        public event Action<AppleIdUser> Authenticated;
        public event Action<Exception> AuthenticationFailed;
        public event Action<string> AuthenticationCanceled;
        public void Authenticate(string userIdentifier = null)
        {
            throw new NotSupportedException();
        }
    }
}
