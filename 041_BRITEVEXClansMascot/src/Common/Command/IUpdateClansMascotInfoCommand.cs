/*
 * Refreshes mascot info for a clan with a cache token, and reports success as a bool.
 */
using System.Threading;
using System.Threading.Tasks;

namespace BRITEVEX.ClansMascot.Common.Command
{
    public interface IUpdateClansMascotInfoCommand
    {
        Task<bool> Execute(string clanId, string cacheToken, CancellationToken stopToken);
    }
}
