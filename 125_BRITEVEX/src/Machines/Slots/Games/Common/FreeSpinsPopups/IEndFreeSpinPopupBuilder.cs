/*
 * Creates the end free spins popup from a UI factory and spin response; the start game response
 * defaults to null.
 */
using BRITEVEX.Machines.Resources;
using BRITEVEX.Machines.Networking.Model;

namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPopups
{
    public interface IEndFreeSpinPopupBuilder
    {
        EndFreespinsPopup CreatePopup(MachinesUIFactory factory, SpinResponseEx currentResponse, StartGameResponseEx startGameResponse = null);
    }
}
