/*
 * Asks the trophy machine module for its balance through the generic command proxy. It sends the
 * GetTrophyMachineBalance command with the argument "trophy" and returns the resulting integer as
 * a task.
 */
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.PlayerProfile.Trophies.Commands
{
    public class GetTrophiesMachineBalance : IGetTrophiesMachineBalance
    {
        private readonly GenericCommandProxy _commandProxy;

        public GetTrophiesMachineBalance(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }
        
        public Task<int> Execute()
        {
            return _commandProxy.Execute<int, string>(
                "BRITEVEX.TrophyMachine",
                "GetTrophyMachineBalance", 
                "trophy");
        }
    }
}
