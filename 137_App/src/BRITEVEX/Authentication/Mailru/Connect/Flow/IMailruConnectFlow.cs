using BRITEVEX.Authentication.Connect.Flow;

namespace BRITEVEX.Authentication.Mailru.Connect.Flow
{
    /// <summary>Links the signed-in account to the player's Mail.ru account.</summary>
    public interface IMailruConnectFlow : ITargetConnectFlow
    {
    }
}
