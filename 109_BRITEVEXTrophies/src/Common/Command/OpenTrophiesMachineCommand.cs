/*
 * Opens the trophy machine screen by sending an OpenTrophyMachine command to the
 * BRITEVEX.TrophyMachine topic through the command proxy.
 */
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.TrophyMachine.API.Context;

namespace BRITEVEX.Trophies.Common.Command
{
    public class OpenTrophiesMachineCommand : IOpenTrophiesMachineCommand
    {
        private readonly GenericCommandProxy _commandProxy;

        public OpenTrophiesMachineCommand(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }
        
        public Task Execute(IViewContext context)
        {
            // The caller's view context is wrapped with the fixed key "trophy", the same key the
            // balance request sends.
            var command = new TrophyMachineContext(context, "trophy");
            return _commandProxy.Execute("BRITEVEX.TrophyMachine", "OpenTrophyMachine", command);
        }
    }
}
