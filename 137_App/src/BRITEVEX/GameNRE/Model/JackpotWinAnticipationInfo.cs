// Stand-in written from the program's callers: BRITEVEX.GameNRE.Model.JackpotWinAnticipationInfo is used here but not held by this program.

namespace BRITEVEX.GameNRE.Model
{
    public partial class JackpotWinAnticipationInfo
    {
        public JackpotWinAnticipationInfo() { }
        public JackpotWinAnticipationInfo(int prevJackpotId, global::BRITEVEX.Machines.Slots.Games.Common.Features.JackpotWinAnticipation.JackpotAnimationState hide) { }
        public JackpotWinAnticipationInfo(int prevJackpotId, global::BRITEVEX.Machines.Slots.Games.Common.Features.JackpotWinAnticipation.JackpotAnimationState hide, dynamic arg2, string empty) { }
    }
}
