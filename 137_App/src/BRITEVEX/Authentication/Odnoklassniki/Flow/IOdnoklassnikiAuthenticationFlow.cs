using BRITEVEX.Authentication.Flow;

namespace BRITEVEX.Authentication.Odnoklassniki.Flow
{
    /// <summary>Signs in with the player's Odnoklassniki account.</summary>
    public interface IOdnoklassnikiAuthenticationFlow : ITargetAuthenticationFlow
    {
    }
}
