/*
 * Creates and shows the start-of-free-spins popup, using the special path when the free spin mode
 * id is above zero and the default start popup otherwise.
 */
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game503.Slot.FreeSpins
{
    internal class GetMeAStoryStartFreeSpinPopupBuilder : IFreeSpinPopupBuilder
    {
        private readonly string _specialPathToPopup;

        public GetMeAStoryStartFreeSpinPopupBuilder(string specialPathToPopup)
        {
            _specialPathToPopup = specialPathToPopup;
        }

        public FreeSpinsPopupBase CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null)
        {
            // The spins-won text is the response's total free spins count, and it is set before
            // the popup is shown.
            return factory.CreateAndInitialize<StartFreeSpinsPopup>(currentResponse.FreeSpinModeId > 0 ? _specialPathToPopup : "slot/popups/freespins/start.object")
                .WithSpinsWin(currentResponse.Spin.TotalFreeSpins.ToString())
                .ShowPopup();
        }
    }
}
