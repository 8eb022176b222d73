using BRITEVEX.Authentication.Flow;

namespace BRITEVEX.Authentication.AppleSignIn.Flow
{
    /// <summary>Signs in with the player's Apple ID.</summary>
    public interface IAppleSignInAuthenticationFlow : ITargetAuthenticationFlow
    {
    }
}
