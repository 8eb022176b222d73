using BRITEVEX.Authentication.Connect.Flow;

namespace BRITEVEX.Authentication.Odnoklassniki.Connect.Flow
{
    /// <summary>Links the player's Odnoklassniki account to the signed-in account.</summary>
    public interface IOdnoklassnikiConnectFlow : ITargetConnectFlow
    {
    }
}
