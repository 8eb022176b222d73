/*
 * Refreshes the full mascot info for a clan with a cache token, and reports success.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansMascot.Common.Command
{
    public interface IUpdateMascotFullInfoCommand
    {
        Task<bool> Execute(string clanId, string cacheToken, CancellationToken stopToken);
    }
}
