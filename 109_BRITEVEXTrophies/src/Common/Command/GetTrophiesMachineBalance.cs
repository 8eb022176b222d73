/*
 * Asks the BRITEVEX.TrophyMachine module, through the command proxy, for the trophy machine
 * balance by sending the fixed key "trophy" to its GetTrophyMachineBalance command.
 */
using System.Threading.Tasks;
using EventBus.Extensions.RemoteApi;
using BRITEVEX.EventBusExtensions.Commands;

namespace BRITEVEX.Trophies.Common.Command
{
    public class GetTrophiesMachineBalance : IGetTrophiesMachineBalance
    {
        private readonly GenericCommandProxy _commandProxy;
        
        public GetTrophiesMachineBalance(GenericCommandProxy commandProxy)
        {
            _commandProxy = commandProxy;
        }
        
        public async Task<int> Execute()
        {
            return await _commandProxy.Execute<int, string>("BRITEVEX.TrophyMachine", "GetTrophyMachineBalance", "trophy");
        }
    }
}
