/*
 * Immutable pair of the ids of collected mid rewards and a ChallengeArenaCloseAction.
 */
using System;

namespace BRITEVEX.ClansChallenges.API.Public.Model
{
    public class ChallengeArenaSimpleResult
    {
        /// <summary>
        /// Empty uses a zero-length array rather than null, so callers can loop over
        /// CollectedMidRewardsIds without a null check.
        /// </summary>
        public static readonly ChallengeArenaSimpleResult Empty = new ChallengeArenaSimpleResult(Array.Empty<string>(), ChallengeArenaCloseAction.None);
        
        public string[] CollectedMidRewardsIds { get; }
        public ChallengeArenaCloseAction CloseAction { get; }

        public ChallengeArenaSimpleResult(string[] collectedMidRewardsIds, ChallengeArenaCloseAction closeAction)
        {
            CollectedMidRewardsIds = collectedMidRewardsIds;
            CloseAction = closeAction;
        }
    }
}
