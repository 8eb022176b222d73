// Written from the program's callers: BRITEVEX.Machines.Games.Game040.Slot.SpinovationsScatterMinigameComponent (machine 40's scatter
// mini-game) is used here but not held by this program: the machines' scatter mini-game component, whose mini-game machine 40's action
// plans start at the end of each line plan.
using BRITEVEX.Machines.Slots.Components;
using SF.Common.Screen;

namespace BRITEVEX.Machines.Games.Game040.Slot
{
    public class SpinovationsScatterMinigameComponent : ScatterMinigameComponent
    {
        /// <summary>
        /// Machine 40's picks add free spins, never coins, so no bottom panel total win is set: its old facelift bottom panel is
        /// not one (passed as null, as Game348's progress panel popups pass theirs).
        /// </summary>
        public SpinovationsScatterMinigameComponent(ScatterMinigameRequestorComponent scatterMinigameRequestor, ScreenSettings screenSettings)
            : base(scatterMinigameRequestor, null, screenSettings)
        {
        }

        /// <summary>Starts the scatter mini-game (once per mini-game, as the base does).</summary>
        public void StartMiniGameActions() => StartScatterMiniGameActions();
    }
}
