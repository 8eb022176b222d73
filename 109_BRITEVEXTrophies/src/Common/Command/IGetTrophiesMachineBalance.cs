/*
 * Contract for an asynchronous command that returns an integer machine balance.
 */
using System.Threading.Tasks;

namespace BRITEVEX.Trophies.Common.Command
{
    public interface IGetTrophiesMachineBalance
    {
        Task<int> Execute();
    }
}
