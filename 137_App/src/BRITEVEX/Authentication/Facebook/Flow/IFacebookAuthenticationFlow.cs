using BRITEVEX.Authentication.Flow;

namespace BRITEVEX.Authentication.Facebook.Flow
{
    /// <summary>Signs in with the player's Facebook account.</summary>
    public interface IFacebookAuthenticationFlow : ITargetAuthenticationFlow
    {
    }
}
