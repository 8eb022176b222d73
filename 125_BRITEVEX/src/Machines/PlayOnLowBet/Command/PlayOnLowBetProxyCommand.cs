/*
 * Forwards the out-of-coins flow parameters through the generic command proxy to the
 * "RunOutOfCoins" command under the "PlayOnLowBet" topic and returns the proxy's task unchanged.
 */
using System.Threading.Tasks;
using BRITEVEX.EventBusExtensions.Commands;
using BRITEVEX.Machines.PlayOnLowBet.Params;

namespace BRITEVEX.Machines.PlayOnLowBet.Command
{
    public class PlayOnLowBetProxyCommand
    {
        private readonly GenericCommandProxy _genericCommandProxy;

        public PlayOnLowBetProxyCommand(GenericCommandProxy genericCommandProxy)
        {
            _genericCommandProxy = genericCommandProxy;
        }
        public Task Execute(OutOfCoinsFlowParams parameters)
        {
            return _genericCommandProxy.Execute(
                "PlayOnLowBet",
                "RunOutOfCoins",
                parameters);
        }
    }
}
