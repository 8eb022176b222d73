/*
 * Creates a free spins popup base from a UI factory and the current response, with an optional
 * start game response.
 */
using BRITEVEX.Machines.Networking.Model;
using BRITEVEX.Machines.Resources;

namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups
{
    public interface IFreeSpinPopupBuilder
    {
        FreeSpinsPopupBase CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null);
    }
}
