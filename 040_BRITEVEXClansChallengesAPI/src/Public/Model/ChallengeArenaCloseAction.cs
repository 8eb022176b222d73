/*
 * Close actions for the challenge arena; None is the zero value that an unset field holds.
 */
namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    public enum ChallengeArenaCloseAction
    {
        None,
        CloseAll,
        CloseClan,
        CloseChallenges,
        CloseOnly,
        ExpirationTimerEnd,
        LastSkuClaim,
        NoNeedToClose,
        OpenArenaScreen
    }
}
