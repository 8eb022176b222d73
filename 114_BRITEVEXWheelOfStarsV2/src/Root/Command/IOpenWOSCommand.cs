/*
 * Declares one asynchronous command that takes an IWOSContext and resolves to a bool.
 */
namespace BRITEVEX.WheelOfStarsV2.Root.Command
{
    using System.Threading.Tasks;
    using BRITEVEX.WheelOfStarsV2.API.Context;

    internal interface IOpenWOSCommand
    {
        Task<bool> Execute(IWOSContext context);
    }
}
