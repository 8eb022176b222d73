/*
 * Bundles the values needed to start a tap-game flow: a guid string, a bonus id, the round type
 * and the transition data. All four are fixed at construction in readonly fields.
 */
using BRITEVEX.SilverLion.Data.Restoring;

namespace BRITEVEX.SilverLion.Data
{
    public class SilverLionTapGameStartFlowData
    {
        public readonly string Guid;
        public readonly string BonusId;
        public readonly SilverLionTapGameRoundType RoundType;
        public readonly SilverLionTapGameTransitionData TransitionData;

        public SilverLionTapGameStartFlowData(string guid, string bonusId,
            SilverLionTapGameRoundType roundType, SilverLionTapGameTransitionData transitionData)
        {
            Guid = guid;
            BonusId = bonusId;
            RoundType = roundType;
            TransitionData = transitionData;
        }
    }
}
