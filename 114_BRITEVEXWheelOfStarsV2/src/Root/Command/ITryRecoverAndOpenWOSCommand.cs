/*
 * Has the same shape as IOpenWOSCommand: it takes an IWOSContext and resolves asynchronously to a
 * bool.
 */
namespace BRITEVEX.WheelOfStarsV2.Root.Command
{
    using System.Threading.Tasks;
    using BRITEVEX.WheelOfStarsV2.API.Context;

    internal interface ITryRecoverAndOpenWOSCommand
    {
        Task<bool> Execute(IWOSContext context);
    }
}
