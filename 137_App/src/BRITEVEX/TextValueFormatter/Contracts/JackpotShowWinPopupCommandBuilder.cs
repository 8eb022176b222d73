// Stand-in written from the program's callers: BRITEVEX.TextValueFormatter.Contracts.JackpotShowWinPopupCommandBuilder is used here but not held by this program.

namespace BRITEVEX.TextValueFormatter.Contracts
{
    public partial class JackpotShowWinPopupCommandBuilder
    {
        public JackpotShowWinPopupCommandBuilder() { }
        protected virtual string GetPopupPath(global::BRITEVEX.Machines.Slots.Games.Common.Features.Builders.ReelsJackpot.ReelsJackpotShowPopupEventInfo info) => default;
        public JackpotShowWinPopupCommandBuilder(dynamic formatter) { }
    }
}
