/*
 * Exposes a read-only application configuration string for Apple Sign In authentication.
 */
namespace BRITEVEX.Authentication.AppleSignIn.Settings
{
    public interface IAppleSignInAuthenticationSettings
    {
        string ApplicationConfiguration { get; }
    }
}
