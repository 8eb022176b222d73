/*
 * Asynchronous command contract that opens the trophy machine within a supplied machine view
 * context.
 */
using System.Threading.Tasks;
using BRITEVEX.FeatureMachineCommon.Api;

namespace BRITEVEX.TrophyMachine.Root.Command
{
    internal interface IOpenTrophyMachineCommand
    {
        Task Execute(IMachineViewContext viewContext);
    }
}
