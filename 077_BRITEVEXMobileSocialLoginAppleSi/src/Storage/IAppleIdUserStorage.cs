/*
 * Stores, reads and clears the single saved Apple ID user.
 */
using AppleId.Model;

namespace BRITEVEX.Mobile.SocialLogin.AppleSignIn.Storage
{
    public interface IAppleIdUserStorage
    {
        bool TryGetUser(out AppleIdUser appleIdUser);
        void SetUser(AppleIdUser user);
        void ClearUser();
    }
}
