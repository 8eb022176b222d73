/*
 * The sign-in contract: check IsAvailable, call Authenticate, then receive the outcome through an
 * event instead of a return value.
 */
using System;
using AppleId.Model;

namespace AppleId
{
    public interface IAppleId
    {
        bool IsAvailable { get; }
        
        void Authenticate(string userIdentifier = null);

        event Action<AppleIdUser> Authenticated;
        event Action<Exception> AuthenticationFailed;
        event Action<string> AuthenticationCanceled;
    }
}
