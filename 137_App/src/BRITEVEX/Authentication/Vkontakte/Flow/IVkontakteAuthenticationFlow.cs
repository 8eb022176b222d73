using BRITEVEX.Authentication.Flow;

namespace BRITEVEX.Authentication.Vkontakte.Flow
{
    /// <summary>Signs in with the player's Vkontakte account.</summary>
    public interface IVkontakteAuthenticationFlow : ITargetAuthenticationFlow
    {
    }
}
