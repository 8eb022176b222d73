/*
 * A game id with its recovery round type and the transition data needed to restore it.
 */
using SF.Common.Dto;

namespace BRITEVEX.SilverLion.Data.Restoring
{
    public class SilverLionTapGameStartFlowDto : IDto
    {
        public string Id;
        public SilverLionTapGameRoundType RecoveryType;
        public SilverLionTapGameTransitionData TransitionInfo;
    }
}
