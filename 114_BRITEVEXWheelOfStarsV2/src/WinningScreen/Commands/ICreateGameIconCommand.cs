/*
 * Declares a factory that builds an AbstractNode for a given int machineId.
 */
namespace BRITEVEX.WheelOfStarsV2.WinningScreen.Commands
{
    using Monosyne.Scene.V3;
    using BRITEVEX.WheelOfStarsV2.API.Context;

    internal interface ICreateGameIconCommand
    {
        AbstractNode Create(int machineId);
    }
}
