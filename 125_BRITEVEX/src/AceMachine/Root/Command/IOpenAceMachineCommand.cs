/*
 * Declares one async command that runs with a machine context.
 */
using System.Threading.Tasks;
using BRITEVEX.AceMachine.API.Context;

namespace BRITEVEX.AceMachine.Root.Command
{
    internal interface IOpenAceMachineCommand
    {
        Task Execute(IAceMachineContext viewContext);
    }
}
