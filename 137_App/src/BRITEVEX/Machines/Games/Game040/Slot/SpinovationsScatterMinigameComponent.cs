// Written from the program's callers: BRITEVEX.Machines.Games.Game040.Slot.SpinovationsScatterMinigameComponent (machine 40's scatter
// mini-game) is used here but not held by this program: the machines' scatter mini-game component, whose mini-game machine 40's action
// plans start at the end of each line plan.
using BRITEVEX.Machines.Slots.Components;
using BRITEVEX.Machines.Slots.Components.BottomPanelComponents.Interfaces;
using SF.Common.Screen;

namespace BRITEVEX.Machines.Games.Game040.Slot
{
    public class SpinovationsScatterMinigameComponent : ScatterMinigameComponent
    {
        public SpinovationsScatterMinigameComponent(ScatterMinigameRequestorComponent scatterMinigameRequestor,
            IBottomPanelTotalWinSettable bottomPanelComponent, ScreenSettings screenSettings)
            : base(scatterMinigameRequestor, bottomPanelComponent, screenSettings)
        {
        }

        /// <summary>Starts the scatter mini-game (once per mini-game, as the base does).</summary>
        public void StartMiniGameActions() => StartScatterMiniGameActions();
    }
}
