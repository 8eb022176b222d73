// Written from the program's callers: BRITEVEX.Contracts.Slots.LeftPanelControllerParameters, which 064's slot root
// controller publishes once its slot controller is built ("BRITEVEX.Machines:MachinesActivity"/
// "CompositeSlotControllerInitialized"): the machine's game and the contest it is played in, for its left side bar.

namespace BRITEVEX.Contracts.Slots
{
    public partial class LeftPanelControllerParameters
    {
        public LeftPanelControllerParameters() { }

        public LeftPanelControllerParameters(int gameId, long contestId)
        {
            GameId = gameId;
            ContestId = contestId;
        }

        public int GameId { get; }

        public long ContestId { get; }
    }
}
