using BRITEVEX.Authentication.Connect.Flow;

namespace BRITEVEX.Authentication.AppleSignIn.Connect.Flow
{
    /// <summary>Links the signed-in account to the player's Apple ID.</summary>
    public interface IAppleSignInConnectFlow : ITargetConnectFlow
    {
    }
}
