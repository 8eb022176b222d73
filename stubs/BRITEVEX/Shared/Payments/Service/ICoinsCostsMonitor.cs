// Stand-in for the framework's coin prices contract (BRITEVEX.Shared.Payments.Service.ICoinsCostsMonitor): the prices of
// the payment page's plain coin options; raised when the page changes.
using System;
using System.Threading.Tasks;

namespace BRITEVEX.Shared.Payments.Service
{
    public interface ICoinsCostsMonitor
    {
        event Action Updated;

        Task<double[]> GetCoinsCosts();
    }
}
