/*
 * Immutable pair of a ChallengeFullModel and a ChallengeArenaCloseAction. Empty combines the
 * shared instance from ChallengeFullModel.GetEmpty with None, so callers can return it in place of
 * null.
 */
namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    public class ChallengeArenaResult
    {
        public static readonly ChallengeArenaResult Empty = new ChallengeArenaResult(ChallengeFullModel.GetEmpty(), ChallengeArenaCloseAction.None);
        
        public ChallengeFullModel ChallengeFullModel { get; }
        public ChallengeArenaCloseAction CloseAction { get; }
        
        public ChallengeArenaResult(ChallengeFullModel challengeFullModel, ChallengeArenaCloseAction closeAction)
        {
            ChallengeFullModel = challengeFullModel;
            CloseAction = closeAction;
        }
    }
}
