/*
 * Creates the end-of-free-spins popup, using the special popup path when the response's free spin
 * mode id is above zero and the default win popup otherwise.
 */
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Games.Game503.Slot.FreeSpins
{
    internal class GetMeAStoryEndFreeSpinPopupBuilder : IEndFreeSpinPopupBuilder
    {
        private readonly string _specialPathToPopup;

        public GetMeAStoryEndFreeSpinPopupBuilder(string specialPathToPopup)
        {
            _specialPathToPopup = specialPathToPopup;
        }

        public EndFreespinsPopup CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null)
        {
            // Example: mode 0 loads the default win popup and mode 2 loads the special one; the
            // start-game response is not used.
            return factory.CreateAndInitialize<EndFreespinsPopup>(currentResponse.FreeSpinModeId > 0 ? _specialPathToPopup : "slot/popups/freespins/win.object");
        }
    }
}
