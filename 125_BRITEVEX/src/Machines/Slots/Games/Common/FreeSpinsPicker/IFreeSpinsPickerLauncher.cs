/*
 * Single entry point that starts the free spins picker game.
 */
namespace BRITEVEX.Machines.Slots.Games.Common.FreeSpinsPicker
{
    public interface IFreeSpinsPickerLauncher
    {
        void StartPickerGame();
    }
}
