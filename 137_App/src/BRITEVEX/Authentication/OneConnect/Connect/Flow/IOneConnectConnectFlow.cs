using BRITEVEX.Authentication.Connect.Flow;

namespace BRITEVEX.Authentication.OneConnect.Connect.Flow
{
    /// <summary>Links the signed-in account to the player's OneConnect account.</summary>
    public interface IOneConnectConnectFlow : ITargetConnectFlow
    {
    }
}
