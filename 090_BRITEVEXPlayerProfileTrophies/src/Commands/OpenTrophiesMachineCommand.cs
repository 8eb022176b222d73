/*
 * Opens the trophy machine screen by sending OpenTrophyMachine through the command proxy with a
 * context tagged "trophy".
 */
using System.Threading.Tasks;
using SF.Common.UI;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.TrophyMachine.API.Context;

namespace BRITEVEX.PlayerProfile.Trophies.Commands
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
            // Unlike the info command, this wraps the given context directly and creates no child.
            var trophyContext = new TrophyMachineContext(context, "trophy");

            return _commandProxy.Execute(
                "BRITEVEX.TrophyMachine",
                "OpenTrophyMachine",
                trophyContext);
        }
    }
}
