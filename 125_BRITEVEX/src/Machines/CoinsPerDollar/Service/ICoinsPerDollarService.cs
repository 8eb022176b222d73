/*
 * Contract that asynchronously returns a coins-per-dollar rate for a given type.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Machines.CoinsPerDollar.Service
{
    public interface ICoinsPerDollarService
    {
        Task<double> GetCoinsPerDollar(CoinsPerDollarType type);
    }
}
