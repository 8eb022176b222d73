/*
 * Declares a synchronous command that takes an int machineId and returns nothing.
 */
namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Commands
{
    using Monosyne.Scene.V3;

    public interface IOpenMachineCommand
    {
        void Execute(int machineId);
    }
}
