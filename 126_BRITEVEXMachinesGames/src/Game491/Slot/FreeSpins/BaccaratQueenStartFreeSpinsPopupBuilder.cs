/*
 * Builds the start free-spins popup from the version-11 scene slot/popups/freespins/start.object
 * and passes it the spin's TotalFreeSpins as the number to count up to; startGameResponse is not
 * used.
 */
using SF.Common.View;
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups;

namespace BRITEVEX.Machines.Games.Game491.Slot.FreeSpins
{
    internal class BaccaratQueenStartFreeSpinsPopupBuilder : IFreeSpinPopupBuilder
    {
        public FreeSpinsPopupBase CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse,
            StartGameResponseEx startGameResponse = null)
        {
            return
                factory.CreateAndInitialize<BaccaratQueenStartFreeSpinsPopup>("slot/popups/freespins/start.object", ContentSystem.Scenes.SceneVersion.Version11)
                    .SetFsAmount(currentResponse.Spin.TotalFreeSpins);
        }
    }
}
