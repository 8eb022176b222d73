using BRITEVEX.Authentication.Flow;

namespace BRITEVEX.Authentication.OneConnect.Flow
{
    /// <summary>Signs in with the player's OneConnect account.</summary>
    public interface IOneConnectAuthenticationFlow : ITargetAuthenticationFlow
    {
    }
}
