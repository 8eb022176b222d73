using BRITEVEX.Machines.Slots.Components.BottomPanelBlocks.Interfaces;
using BRITEVEX.Machines.UI.Panels;

namespace BRITEVEX.Machines.Slots.Components.BottomPanelBlocks
{
    public class WelcomeTextInTotalWinPresenter : IBottomPanelPresenter
    {
        /// <summary>
        /// The state is set before the welcome text so the text goes into the layout of that state.
        /// </summary>
        public WelcomeTextInTotalWinPresenter(FaceliftMachineBottomPanel bottomPanel, int itemCount, string state)
        {
            bottomPanel.SetState(state);
            bottomPanel.SetWelcomeTextIntoTotalWin(itemCount.ToString());  
        }

        /// <summary>
        /// The form 447 and 480 call: the welcome text in the panel's layout as it stands (no state set).
        /// </summary>
        public WelcomeTextInTotalWinPresenter(FaceliftMachineBottomPanel bottomPanel, int itemCount)
        {
            bottomPanel.SetWelcomeTextIntoTotalWin(itemCount.ToString());
        }

        public void Dispose()
        {
        }
    }
}
