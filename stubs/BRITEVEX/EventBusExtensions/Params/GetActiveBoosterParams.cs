// Stand-in for the framework's "get active boosters" request (BRITEVEX.EventBusExtensions.Params.GetActiveBoosterParams):
// the token that stops the read.
using System.Threading;

namespace BRITEVEX.EventBusExtensions.Params
{
    public class GetActiveBoosterParams
    {
        public CancellationToken Token { get; set; }
    }
}
