using BRITEVEX.Authentication.Flow;

namespace BRITEVEX.Authentication.Mailru.Flow
{
    /// <summary>Signs in with the player's Mail.ru account.</summary>
    public interface IMailruAuthenticationFlow : ITargetAuthenticationFlow
    {
    }
}
