using BRITEVEX.Authentication.Connect.Flow;

namespace BRITEVEX.Authentication.Vkontakte.Connect.Flow
{
    /// <summary>Links the player's Vkontakte account to the signed-in account.</summary>
    public interface IVkontakteConnectFlow : ITargetConnectFlow
    {
    }
}
