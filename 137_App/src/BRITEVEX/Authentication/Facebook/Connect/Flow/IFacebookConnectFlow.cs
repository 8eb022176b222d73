using BRITEVEX.Authentication.Connect.Flow;

namespace BRITEVEX.Authentication.Facebook.Connect.Flow
{
    /// <summary>Links the signed-in account to the player's Facebook account.</summary>
    public interface IFacebookConnectFlow : ITargetConnectFlow
    {
    }
}
