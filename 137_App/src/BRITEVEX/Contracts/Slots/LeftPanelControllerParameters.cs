// Stand-in written from the program's callers: BRITEVEX.Contracts.Slots.LeftPanelControllerParameters is used here but not held by this program.

namespace BRITEVEX.Contracts.Slots
{
    public partial class LeftPanelControllerParameters
    {
        public LeftPanelControllerParameters() { }
        public LeftPanelControllerParameters(int gameId, long contestId) { }
    }
}
